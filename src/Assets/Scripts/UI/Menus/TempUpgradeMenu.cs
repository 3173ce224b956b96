/*
 * Shows a plant upgrade popup: all three icons get the plant's sprite, but value 0 shows only
 * icons 1 and 2, any other value only icon 0.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TempUpgradeMenu : WaitMenu
{
    public Image[] plantIcon;
    public Sprite[] plantSprites;

    public void Show(int index, int value, string price, BaseMenu backMenu, Action<bool> callback = null)
    {
        for (int i = 0; i < 3; i++)
        {
            plantIcon[i].sprite = plantSprites[index];
            plantIcon[i].transform.parent.gameObject.SetActive(((i == 0) ^ (value == 0)));
        }

        // A price shows camoline and no-buttons; without one only OK shows.
        Show(string.Empty, price, !string.IsNullOrEmpty(price), string.IsNullOrEmpty(price), !string.IsNullOrEmpty(price), backMenu, callback);
    }
}
