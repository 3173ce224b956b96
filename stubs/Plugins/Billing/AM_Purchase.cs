// Stand-in for AM_Purchase, the in-house billing layer over the store: no prices come, nothing was bought.
using System;

public static class AM_Purchase
{
    public static event Action<string[]> productPricesReceived;

    public static bool WasBought(APvDZ_ITEM item)
    {
        return false;
    }
}
