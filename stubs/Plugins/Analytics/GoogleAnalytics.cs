// Stand-in for GoogleAnalytics, the game's wrapper over Google Analytics sessions: recorded with Debug.Log, nothing is sent.
using UnityEngine;

public static class GoogleAnalytics
{
    public static void StartSession()
    {
        Debug.Log("GoogleAnalytics StartSession");
    }

    public static void StopSession()
    {
        Debug.Log("GoogleAnalytics StopSession");
    }
}
