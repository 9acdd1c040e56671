using GoogleMobileAds.Api;
namespace GoogleMobileAds.Common
{
	/// <summary>
	/// Defines an interstitial client.
	/// </summary>
	internal interface IGoogleMobileAdsInterstitialClient
	{
		/// <summary>
		/// Creates the interstitial ad.
		/// </summary>
		/// <param name="adUnitId">Ad unit identifier.</param>
		void CreateInterstitialAd(string adUnitId);

		/// <summary>
		/// Loads the ad.
		/// </summary>
		/// <param name="request">Request.</param>
		void LoadAd(AdRequest request);

		/// <summary>
		/// Determines whether this instance is loaded.
		/// </summary>
		/// <returns><c>true</c> if the instance is loaded; otherwise, <c>false</c>.</returns>
		bool IsLoaded();

		/// <summary>
		/// Shows the interstitial.
		/// </summary>
		void ShowInterstitial();

		/// <summary>
		/// Destroies the interstitial.
		/// </summary>
		void DestroyInterstitial();
	}
}
