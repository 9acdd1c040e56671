using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobController : MonoBehaviour
{
	public static AdmobController instance;

	public string interstitialId, videoInterstitialId;
	[HideInInspector]
	public InterstitialAd interstitial, videoInterstitial;

	void Awake()
	{
		instance = this;
	}

	public bool ShowInterstitial(bool video)
	{
		InterstitialAd ad = video ? videoInterstitial : interstitial;
		if (ad != null && ad.IsLoaded())
		{
			ad.Show();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Replaces the ad of that kind with a new one and loads it; with showWhenLoaded it shows as
	/// soon as it has loaded.
	/// </summary>
	public void RequestInterstitial(bool video, bool showWhenLoaded)
	{
		InterstitialAd ad = new InterstitialAd(video ? videoInterstitialId : interstitialId);
		if (video)
			videoInterstitial = ad;
		else
			interstitial = ad;
		if (showWhenLoaded)
			ad.AdLoaded += (sender, args) => ad.Show();
		ad.LoadAd(new AdRequest());
	}
}
