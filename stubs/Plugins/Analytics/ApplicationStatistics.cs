// Stand-in for ApplicationStatistics, the game's analytics wrapper: each game event is recorded with Debug.Log, nothing is sent.
using UnityEngine;

public static class ApplicationStatistics
{
    public static void Init()
    {
        Debug.Log("Statistics Init");
    }

    public static void Click(IF_ACTION action, int value, IF_MENU_ID menu, int level)
    {
        Debug.Log("Statistics Click " + action + " " + value + " menu " + menu + " level " + level);
    }

    public static void OpenMenu(IF_MENU_ID menu, IF_MENU_ID popup, IF_MENU_ID previousMenu, IF_MENU_ID previousPopup)
    {
        Debug.Log("Statistics OpenMenu " + previousMenu + "/" + previousPopup + " -> " + menu + "/" + popup);
    }

    public static void StartLevel()
    {
        Debug.Log("Statistics StartLevel");
    }

    public static void RestartLevel(string from, int level)
    {
        Debug.Log("Statistics RestartLevel " + from + " level " + level);
    }

    public static void NoMoreLives(string from)
    {
        Debug.Log("Statistics NoMoreLives " + from);
    }

    public static void ToggleSound(bool on)
    {
        Debug.Log("Statistics ToggleSound " + on);
    }

    public static void GoToShop(string from)
    {
        Debug.Log("Statistics GoToShop " + from);
    }

    public static void OpenNotEnought(string what)
    {
        Debug.Log("Statistics OpenNotEnought " + what);
    }

    public static void OpenOfferWall()
    {
        Debug.Log("Statistics OpenOfferWall");
    }

    public static void ClickBuyUpgrade(string item)
    {
        Debug.Log("Statistics ClickBuyUpgrade " + item);
    }

    public static void BoughtUpgrade(string item)
    {
        Debug.Log("Statistics BoughtUpgrade " + item);
    }

    public static void ClickBuyBonus(string bonus, string from)
    {
        Debug.Log("Statistics ClickBuyBonus " + bonus + " from " + from);
    }

    public static void BoughtBonus(string bonus, string from)
    {
        Debug.Log("Statistics BoughtBonus " + bonus + " from " + from);
    }

    public static void ClickBuyCoins(string item, string from)
    {
        Debug.Log("Statistics ClickBuyCoins " + item + " from " + from);
    }

    public static void BoughtCoins(string item, string from)
    {
        Debug.Log("Statistics BoughtCoins " + item + " from " + from);
    }

    public static void ClickBuyContinue(int level)
    {
        Debug.Log("Statistics ClickBuyContinue level " + level);
    }

    public static void BoughtContinue(string from, int level)
    {
        Debug.Log("Statistics BoughtContinue " + from + " level " + level);
    }
}
