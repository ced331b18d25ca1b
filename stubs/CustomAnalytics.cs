// Stand-in for the analytics service: each design event goes to the log.
using UnityEngine;

public static class CustomAnalytics
{
    public static void logDesignEvent(string eventName)
    {
        Debug.Log(eventName);
    }
}
