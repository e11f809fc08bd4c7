// Stand-in for the Google Analytics plug-in: records and logs events instead of sending them.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public List<string> loggedEvents = new List<string>();

	public void LogEvent (string eventCategory, string eventAction, string eventLabel, long value)
	{
		string e = eventCategory + "/" + eventAction + "/" + eventLabel + "/" + value;
		loggedEvents.Add(e);
		Debug.Log("GoogleAnalyticsV3 event: " + e);
	}
}
