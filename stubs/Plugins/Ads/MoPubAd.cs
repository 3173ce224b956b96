// Stand-in for MoPubAd, the game's wrapper over MoPub interstitials: no ad is available.
using System;
using UnityEngine;

public static class MoPubAd
{
    public static void ShowFullScreen(Action<bool> callback)
    {
        Debug.Log("MoPubAd.ShowFullScreen: no ad available");
        callback(false);
    }
}
