// Stand-in for the Google Analytics plug-in (GoogleAnalyticsV3), an outside analytics service: it writes each screen it logs to the console.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public static GoogleAnalyticsV3 instance;

	void Awake() { instance = this; }

	public void LogScreen(string title) => System.Console.WriteLine("Analytics: " + title);
}
