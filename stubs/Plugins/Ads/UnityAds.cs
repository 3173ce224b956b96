// Stand-in for the Unity Ads 1.x plugin: fetching campaigns fails at once, no video is ever shown.
using System;
using UnityEngine;

public class UnityAds
{
    public static UnityAds SharedInstance = new UnityAds();

    public string gameIdForAndroid;
    public bool debugModeEnabled;
    public bool testModeEnabled;

    // never called: no campaign is ever available
    public static void setCampaignsAvailableDelegate(Action action)
    {
    }

    // the stand-in's fetch of campaigns fails as soon as someone listens for it
    public static void setCampaignsFetchFailedDelegate(Action action)
    {
        Debug.Log("UnityAds " + SharedInstance.gameIdForAndroid + ": no campaigns");
        if (action != null) action();
    }

    // never called: no video is ever shown
    public static void setVideoCompletedDelegate(Action<string, bool> action)
    {
    }

    public static void show(string zoneId)
    {
        Debug.Log("UnityAds.show " + zoneId + ": no video available");
    }
}
