using GoogleMobileAds.Api;
namespace GoogleMobileAds.Common
{
	/// <summary>
	/// Defines a banner client.
	/// </summary>
	internal interface IGoogleMobileAdsBannerClient
	{
		/// <summary>
		/// Creates the banner view.
		/// </summary>
		/// <param name="adUnitId">Ad unit identifier.</param>
		/// <param name="adSize">Ad size.</param>
		/// <param name="position">Position on the screen.</param>
		void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

		/// <summary>
		/// Loads an ad.
		/// </summary>
		/// <param name="request">Request.</param>
		void LoadAd(AdRequest request);

		/// <summary>
		/// Shows the banner view.
		/// </summary>
		void ShowBannerView();

		/// <summary>
		/// Hides the banner view.
		/// </summary>
		void HideBannerView();

		/// <summary>
		/// Destroies the banner view.
		/// </summary>
		void DestroyBannerView();
	}
}
