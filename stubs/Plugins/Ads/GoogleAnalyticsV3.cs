// Stand-in for the Google Analytics plugin, written for this project: it sends nothing and logs
// each screen and event.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public void LogScreen(string title) { Debug.Log("GoogleAnalytics.LogScreen: " + title); }

    public void LogEvent(string category, string action, string label, long value)
    {
        Debug.Log(string.Format("GoogleAnalytics.LogEvent: {0} {1} {2} {3}", category, action, label, value));
    }
}
