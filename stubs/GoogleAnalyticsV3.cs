// Stand-in for the Google Analytics plug-in, which is not here: prints each event it is given.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void LogEvent (string eventCategory, string eventAction, string eventLabel, long value)
	{
		Debug.Log ("analytics: " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
	}
}
