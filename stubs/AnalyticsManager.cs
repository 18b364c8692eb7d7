// Stand-in for the analytics service: it logs each event.
using UnityEngine;

public class AnalyticsManager
{
    public static AnalyticsManager instance = new AnalyticsManager();

    public void SendEvent(string category, string action, string label, long value)
    {
        Debug.Log("Analytics: " + category + " / " + action);
    }
}
