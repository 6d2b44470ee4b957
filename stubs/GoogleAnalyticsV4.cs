// Stand-in for Google Analytics for Unity (GoogleAnalyticsV4), which can't be had here: no service, LogScreen prints the title.
using UnityEngine;

public class GoogleAnalyticsV4
{
	public static GoogleAnalyticsV4 instance = new GoogleAnalyticsV4 ();

	public void LogScreen (string title) {
		Debug.Log ("analytics: " + title);
	}
}
