/*
 * Holds two interstitial ads, a plain one and a video one, reached through the static instance
 * that Awake sets. RequestInterstitial builds and loads a fresh ad of one kind. ShowInterstitial
 * shows it only once it has loaded, and returns false otherwise.
 */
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

	// Replaces the ad of that kind with a new one and loads it.
	public void RequestInterstitial(bool video, bool showWhenLoaded)
	{
		InterstitialAd ad = new InterstitialAd(video ? videoInterstitialId : interstitialId);
		if (video)
			videoInterstitial = ad;
		else
			interstitial = ad;
		ad.LoadAd(new AdRequest());
	}
}
