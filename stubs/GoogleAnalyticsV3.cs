// Stand-in for the Google Analytics for Unity plug-in (GoogleAnalyticsV3): a service stand-in
// that logs each event with Debug.Log instead of sending it.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public static GoogleAnalyticsV3 instance;

	void Awake()
	{
		instance = this;
	}

	public void LogEvent(string category, string action, string label, long value)
	{
		Debug.Log("analytics event: " + category + ", " + action + ", " + label + ", " + value);
	}
}
