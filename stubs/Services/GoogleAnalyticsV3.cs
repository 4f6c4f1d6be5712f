// Stand-in for the Google Analytics v3 plug-in: prints the session and each event.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void StartSession() { Engine.Print("analytics session start"); }

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		Engine.Print("analytics event: " + eventCategory + " | " + eventAction + " | " + eventLabel + " | " + value);
	}

	public void Dispose() { Engine.Print("analytics session end"); }
}
