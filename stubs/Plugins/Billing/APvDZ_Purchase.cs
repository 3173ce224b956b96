// Stand-in for the game's in-app purchase facade over the store's billing (Google Play / Amazon): unpaid, every buy fails, restore finds nothing.
using System;
using UnityEngine;

public static class APvDZ_Purchase
{
    // validate: the game's server check of a purchase receipt (RequestsServer.ValidatePurchase), or null when no check is set
    public static void Init(Action<APvDZ_ITEM, string, Action<bool>> validate)
    {
        Debug.Log("APvDZ_Purchase.Init: no store here" + (validate != null ? ", receipts would be checked by the server" : string.Empty));
    }

    public static void BuyItem(APvDZ_ITEM item, Action<bool, int> callback)
    {
        Debug.Log("APvDZ_Purchase.BuyItem " + item + ": " + AM_BUY_ERROR.CANT_MAKE_PAYMENTS);
        callback(false, (int)item);
    }

    public static void Restore(Action<bool> callback)
    {
        Debug.Log("APvDZ_Purchase.Restore: nothing to restore");
        callback(false);
    }

    public static bool WasUpgrade()
    {
        return AM_Purchase.WasBought(APvDZ_ITEM.UPGRADE);
    }
}
