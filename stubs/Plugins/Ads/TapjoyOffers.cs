// Stand-in for TapjoyOffers, the game's wrapper over the Tapjoy SDK (full-screen ads and the offer wall): nothing is available.
using System;
using UnityEngine;

public class TapjoyOffers
{
    public enum EVENT_NAME
    {
        FREE_GOLD,
        NEED_COIN,
        NO_LIFE,
        BUY_LIVES,
        SHOW_OFFER,
        WATCH_VIDEO,
        WATCH_VIDEO_MORE
    }

    public static TapjoyOffers Instance = new TapjoyOffers();

    public void ShowFullScreen(EVENT_NAME eventName)
    {
        Debug.Log("TapjoyOffers.ShowFullScreen " + eventName + ": nothing available");
    }

    public void ShowOffers(Action<bool> callback)
    {
        Debug.Log("TapjoyOffers.ShowOffers: no offer wall");
        callback(false);
    }
}
