using UnityEngine;

public class StartSpell : Spell {
	/// <summary>
	/// Tapping an unchecked spell selects it if charges remain, otherwise opens the shop. Tapping a
	/// checked spell deselects it.
	/// </summary>
	public void OnClick() {
		if (!isChecked) {
			int num = Utils.GetSpellRemain (type);
			if (num > 0) {
				SelectSpell (true);
			} else {
				SpellShopDialog dialog = (SpellShopDialog)DialogController.instance.GetDialog (DialogType.SpellShop);
				// Closing the shop refreshes the count, and its watch-video option starts the ad
				// flow.
				dialog.onDialogCompleteClosed += OnBuyComplete;
				dialog.SetType (type);
				dialog.onWatchVideo += OnWatchVideo;
				DialogController.instance.ShowDialog (dialog, DialogShow.OVER_CURRENT);
				Sound.instance.PlayButton (Sound.Button.Default);
			}
		} else {
			SelectSpell (false);
		}
	}
	private void OnBuyComplete() {
		UpdateCheckState ();
	}
	private void OnWatchVideo() {
		WatchVideo ();
	}
}
