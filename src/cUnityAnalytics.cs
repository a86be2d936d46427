/*
 * Keeps one shared instance, created on first read of Instance and never replaced, whose method
 * hands the event name and parameters straight to Analytics.CustomEvent.
 */
using System.Collections.Generic;
using UnityEngine.Analytics;

/// <summary>
/// Sends custom events to Unity Analytics.
/// </summary>
public class cUnityAnalytics
{
	static cUnityAnalytics instance;

	public static cUnityAnalytics Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new cUnityAnalytics();
			}
			return instance;
		}
	}

	public void SendCustomEvent(string eventName, Dictionary<string, object> eventParams)
	{
		Analytics.CustomEvent(eventName, eventParams);
	}
}
