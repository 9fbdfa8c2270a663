/*
 * Logs the configured screen name at start, only when an analytics instance exists.
 */
using UnityEngine;
public class GoogleAnalyticsScreenNamer : MonoBehaviour {
	public string googleAnalytics;

	// Use this for initialization
		void Start () {
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen (googleAnalytics);
		}
	}
}
