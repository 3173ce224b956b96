// Stand-in for the Vungle Android plugin (rewarded video ads): no video is ever available.
using UnityEngine;

public static class VungleAndroid
{
    public static void init(string appId)
    {
        Debug.Log("VungleAndroid.init " + appId + ": no ads here");
    }

    public static bool isVideoAvailable()
    {
        return false;
    }

    public static void displayAdvert()
    {
        Debug.Log("VungleAndroid.displayAdvert: no video available");
        VungleAndroidManager.RaiseAdUnavailable("no video available");
    }
}
