using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Represents a gender specified through an AdRequest.
	/// </summary>
	public enum Gender
	{
		/// <summary>
		/// Unknown is listed first, so it is the default value.
		/// </summary>
		Unknown,
		Male,
		Female
	}
}
