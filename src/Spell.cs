/*
 * Drives a spell button and its free-video reward. UpdateCheckState shows a check when the spell
 * is selected, the stored count when some remain, or a plus sign when none remain. ShowSpellShop
 * opens the shop over the current dialog. WatchVideo shows a video interstitial at once, or
 * requests one and shows it once loaded. OnApplicationPause times how long the app was away after
 * an ad was shown, and a long enough absence offers one extra spell through an OK dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using ZKWCryptoPlayerPrefs;
using GoogleMobileAds.Api;

public class Spell : MonoBehaviour {
	/// <summary>
	/// Seconds the app must stay paused during the video; the check is strictly greater, so at
	/// least 9 whole seconds are needed.
	/// </summary>
	private const int WATCH_VIDEO_TIME = 8;
	public enum SpellType
	{
		Meteor,
		TransformBomb,
		ExtraBall,
		Fire,
		Lightning,
		Steel,
		None,
	};
	public SpellType type;
	[HideInInspector]
	public bool isChecked;
	public Image iconImage;
	public Text numberText;
	public Sprite checkSprite;
	public Sprite plusSprite;

	/// <summary>
	/// Set only when an ad was actually shown, and it makes the next pause and resume pair count
	/// toward the reward.
	/// </summary>
	private bool watchVideo;
	/// <summary>
	/// Time of the pause, truncated to int, from CUtils.GetCurrentTime.
	/// </summary>
	private int watchVideoTime;
	public virtual void Start() {
		SelectSpell (false);
	}
	public void UpdateCheckState() {
		if (isChecked) {
			numberText.gameObject.SetActive (false);
			iconImage.gameObject.SetActive (true);
			iconImage.sprite = checkSprite;
		} else {
			int num = Utils.GetSpellRemain (type);
			if (num > 0) {
				iconImage.gameObject.SetActive (false);
				numberText.gameObject.SetActive (true);
				numberText.text = num.ToString ();
			} else {
				numberText.gameObject.SetActive (false);
				iconImage.gameObject.SetActive (true);
				iconImage.sprite = plusSprite;
			}
		}
	}
	public void SelectSpell(bool select) {
		isChecked = select;
		UpdateCheckState ();
	}


	/// <summary>
	/// Opens the shop over the current dialog, for a spell with no charges left.
	/// </summary>
	protected void ShowSpellShop() {
		SpellShopDialog dialog = (SpellShopDialog)DialogController.instance.GetDialog (DialogType.SpellShop);
		// When the shop closes fully, the badge is refreshed so that a bought spell count shows.
		dialog.onDialogCompleteClosed += OnBuyComplete;
		dialog.SetType (type);
		dialog.onWatchVideo += OnWatchVideo;
		DialogController.instance.ShowDialog (dialog, DialogShow.OVER_CURRENT);
		Sound.instance.PlayButton (Sound.Button.Default);
	}
	private void OnBuyComplete() {
		UpdateCheckState ();
	}
	private void OnWatchVideo() {
		WatchVideo ();
	}

	public void WatchVideo() {
		LoadingProgress.instance.ShowProgress (3f);
		// ShowInterstitial(true) returns whether a video ad was shown; if it was not, one is
		// requested and VideoInterstitialLoaded tries again once it has loaded.
		watchVideo = AdmobController.instance.ShowInterstitial (true);
		if (!watchVideo) {
			AdmobController.instance.RequestInterstitial (true, false);
			AdmobController.instance.videoInterstitial.AdLoaded += VideoInterstitialLoaded;
		}
	}
	private void VideoInterstitialLoaded(object sender, System.EventArgs args) {
		watchVideo = AdmobController.instance.ShowInterstitial (true);
	}

	public void OnApplicationPause(bool pause) {
		if (watchVideo) {
			if (pause) {
				// Example: paused at 100 and resumed at 110 gives 10 > 8, so the reward dialog
				// opens; resuming at 108 gives nothing. In both cases watchVideo is cleared, so
				// one ad grants at most once.
				watchVideoTime = (int)CUtils.GetCurrentTime();
			} else {
				if ((int)CUtils.GetCurrentTime () - watchVideoTime > WATCH_VIDEO_TIME) {
					ShowReceivedWatchVideo ();
				}
				watchVideo = false;
			}
		}
	}

	private void ShowReceivedWatchVideo() {
		// The count only rises when the player taps OK, and then the badge refreshes and the ad
		// action time is recorded.
		System.Action okAction = () => {
			GoogleAnalyticsV3.instance.LogEvent ("Free Spell", "watch video", "watch video", 0);
			int num = Utils.GetSpellRemain (type);
			Utils.SetSpellRemain (type, num + 1);
			UpdateCheckState ();
			CUtils.SetActionTime ("action_watch_ads");
		};
		// ExtraBall takes "an" and the other spells take "a"; TITLES is indexed by the enum value,
		// so that array must follow SpellType's order.
		string message = (type == Spell.SpellType.ExtraBall ? "You have just received an " : "You have just received a ") + SpellShopDialog.TITLES [(int)type];
		DialogController.instance.ShowOkDialog (null, message, okAction, DialogShow.OVER_CURRENT);
	}
}
