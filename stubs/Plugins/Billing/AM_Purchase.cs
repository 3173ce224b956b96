// Stand-in for AM_Purchase, the in-house billing layer over the store: no prices come, nothing was bought (only a test may mark an item bought).
using System;
using System.Collections.Generic;

public static class AM_Purchase
{
    public static event Action<string[]> productPricesReceived;

    private static List<APvDZ_ITEM> _bought = new List<APvDZ_ITEM>();

    public static bool WasBought(APvDZ_ITEM item)
    {
        return _bought.Contains(item);
    }

    // Test-only: nothing in the game or the example calls it
    public static void MarkBoughtForTest(APvDZ_ITEM item)
    {
        if (!_bought.Contains(item)) _bought.Add(item);
    }

    // Test-only: forgets what MarkBoughtForTest marked
    public static void ClearBoughtForTest()
    {
        _bought.Clear();
    }
}
