/*
 * Forwards game analytics to Flurry. A session starts when the component wakes, and each SendEvent
 * logs one event, with or without string parameters.
 */
using System.Collections.Generic;
using UnityEngine;
using KHD;

public class AnalyticsManager : Singleton<AnalyticsManager>
{
    private const string IOS_API_KEY = "YOUR_FLURRY_IOS_API_KEY";
    private const string ANDROID_API_KEY = "YOUR_FLURRY_ANDROID_API_KEY";


    private void Awake()
    {
        FlurryAnalytics.Instance.StartSession(IOS_API_KEY, ANDROID_API_KEY, true);
    }

    public void SendEvent(ANALYTIC_ID id)
    {
        // The enum member's name becomes the event name, so renaming a member changes what is
        // logged.
        FlurryAnalytics.Instance.LogEvent(id.ToString());
    }

    public void SendEvent(ANALYTIC_ID id, Dictionary<string, string> dict)
    {
        FlurryAnalytics.Instance.LogEventWithParameters(id.ToString(), dict);
    }
}
