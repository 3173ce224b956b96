/*
 * Adds the background, the sale-dependent objects, the fold-out arrow and an index to the coin
 * slot, and forwards fold-out clicks to a tab.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

public class ShopPowerupsSlot : ShopCoinsSlot
{
    public Image back;

    public GameObject[] toDisable;

    public Image foldout;

    public int index;

    public Action<int> foldoutCallbak;

    /// <summary>
    /// Does nothing until a tab assigns the callback. The tab then receives this slot's index.
    /// </summary>
    public void Foldout()
    {
        if (foldoutCallbak != null)
        {
            foldoutCallbak(index);
        }
    }
}
