// Stand-in for the analytics service's client, which is not had here: each call prints one line.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public void LogScreen(string title) => print("GoogleAnalyticsV3 LogScreen: " + title);

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value) =>
        print($"GoogleAnalyticsV3 LogEvent: {eventCategory} / {eventAction} / {eventLabel} / {value}");
}
