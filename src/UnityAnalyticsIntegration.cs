/*
 * Starts the Unity Analytics SDK in Start with the project id string given there.
 */
using UnityEngine;
using UnityEngine.Cloud.Analytics;

public class UnityAnalyticsIntegration: MonoBehaviour {

	public UnityAnalyticsIntegration()
	{}

	// Use this for initialization
	void Start () {
		UnityAnalytics.StartSDK("YOUR_UNITY_ANALYTICS_PROJECT_ID");
	}
}
