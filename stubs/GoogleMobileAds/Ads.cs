// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): an ad service without a network.
// An interstitial's LoadAd completes on a later frame of the game loop and raises AdLoaded.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
	}

	public class AdSize
	{
	}

	public class InterstitialAd
	{
		private bool loaded;

		public event System.EventHandler<System.EventArgs> AdLoaded;

		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
			GameObject loader = new GameObject("ad loader");
			loader.AddComponent<AdLoader>().ad = this;
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			if (!loaded)
				return;
			Debug.Log("ad shown");
			loaded = false;
		}

		private void FinishLoading()
		{
			loaded = true;
			if (AdLoaded != null)
				AdLoaded(this, System.EventArgs.Empty);
		}

		// Lives one frame: on its first Update the ad is loaded, then it removes itself.
		private class AdLoader : MonoBehaviour
		{
			public InterstitialAd ad;

			void Update()
			{
				if (ad == null)
					return;
				InterstitialAd loading = ad;
				ad = null;
				UnityEngine.Object.Destroy(gameObject);
				loading.FinishLoading();
			}
		}
	}
}
