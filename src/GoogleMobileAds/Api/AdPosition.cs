/*
 * Screen anchors for placing an ad: the top or bottom edge, or one of four corners.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Ad position.
	/// </summary>
	public enum AdPosition
	{
		Top,
		Bottom,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight,
	}
}
