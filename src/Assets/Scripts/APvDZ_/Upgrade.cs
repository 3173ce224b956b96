using System;
using UnityEngine;

// What the player owns, kept in PlayerPrefs: coins, medals, lives, power-up charges, plant ranks, open locations
public static class Upgrade
{
    // a spent life comes back after this time
    private const int LIFE_SECONDS = 30 * 60;
    // by UPGRADE_ENTITY: the level (number from 1) from which the plant can be promoted (ShopPlantsTab's "available from")
    private static readonly int[] PLANT_LEVEL = new int[] { 1, 3, 39, 32, 36, 7, 62 };
    private const int PLANT_COUNT = 7;
    private const int LOCATION_COUNT = 4;

    public static event Action<int> onChangeCoins;
    public static event Action<int> onChangeMedals;

    // the plant promoted to the top rank for the level in play only (Laboratory); ALL: none
    public static UPGRADE_ENTITY tempUpgrade = UPGRADE_ENTITY.ALL;

    // bought with real money only (store item SHOP_ITEM.DOUBLE_COINS)
    public static bool doubleCoins { get { return PlayerPrefs.GetInt("apvdz_double_coins", 0) == 1; } }

#region COINS AND MEDALS
    public static int GetCoins()
    {
        return PlayerPrefs.GetInt("apvdz_coins", 0);
    }

    public static void AddCoins(int value)
    {
        _SetCoins(GetCoins() + value);
    }

    public static bool SpendCoins(int value)
    {
        if (GetCoins() < value)
            return false;
        _SetCoins(GetCoins() - value);
        return true;
    }

    private static void _SetCoins(int value)
    {
        PlayerPrefs.SetInt("apvdz_coins", value);
        PlayerPrefs.Save();
        if (onChangeCoins != null)
            onChangeCoins(value);
    }

    public static int GetMedals()
    {
        return PlayerPrefs.GetInt("apvdz_medals", 0);
    }

    public static void AddMedals(int value)
    {
        _SetMedals(GetMedals() + value);
    }

    public static bool SpendMedals(int value)
    {
        if (GetMedals() < value)
            return false;
        _SetMedals(GetMedals() - value);
        return true;
    }

    private static void _SetMedals(int value)
    {
        PlayerPrefs.SetInt("apvdz_medals", value);
        PlayerPrefs.Save();
        if (onChangeMedals != null)
            onChangeMedals(value);
    }
#endregion

#region LIFES
    // when all the lives are back; each spent life puts it LIFE_SECONDS later
    public static DateTime maxLifesTime
    {
        get { return new DateTime(long.Parse(PlayerPrefs.GetString("apvdz_max_lifes_time", "0")), DateTimeKind.Utc); }
        private set { PlayerPrefs.SetString("apvdz_max_lifes_time", value.Ticks.ToString()); }
    }

    private static double _SecondsToMax()
    {
        return Math.Max(0, (maxLifesTime - DateTime.UtcNow).TotalSeconds);
    }

    public static int GetLifes()
    {
        return Mathf.Max(0, CONST.MAX_LIFE_COUNT - (int)Math.Ceiling(_SecondsToMax() / LIFE_SECONDS));
    }

    // seconds till the next life comes back
    public static int GetNextSeconds()
    {
        double seconds = _SecondsToMax();
        if (seconds <= 0)
            return 0;
        return (int)(seconds - (Math.Ceiling(seconds / LIFE_SECONDS) - 1) * LIFE_SECONDS);
    }

    public static void SpendLife()
    {
        DateTime now = DateTime.UtcNow;
        DateTime time = (maxLifesTime > now ? maxLifesTime : now).AddSeconds(LIFE_SECONDS);
        DateTime empty = now.AddSeconds(CONST.MAX_LIFE_COUNT * LIFE_SECONDS);
        maxLifesTime = time < empty ? time : empty;
        PlayerPrefs.Save();
    }

    // gives back count lives; save: write to disk at once (in a level the result of the level saves it)
    public static void UnSpendLife(int count, bool save = false)
    {
        DateTime now = DateTime.UtcNow;
        DateTime time = (maxLifesTime > now ? maxLifesTime : now).AddSeconds(-count * LIFE_SECONDS);
        maxLifesTime = time > now ? time : now;
        if (save)
            PlayerPrefs.Save();
    }

    public static void SetMaxLifes()
    {
        maxLifesTime = DateTime.UtcNow;
        PlayerPrefs.Save();
    }
#endregion

#region SPECS
    // charges of a power-up (SpecialButton.ANNIHILATION, UNTOUCHABLE, FIRS_AID); -1 until the level that shows it opens it
    public static int GetSpec(int id)
    {
        return PlayerPrefs.GetInt("apvdz_spec_" + id, -1);
    }

    public static void AddSpec(int id, int count)
    {
        PlayerPrefs.SetInt("apvdz_spec_" + id, GetSpec(id) + count);
        PlayerPrefs.Save();
    }

    public static bool UseSpec(int id)
    {
        if (SpecialButton.UseExtra(id))
            return true;
        if (GetSpec(id) <= 0)
            return false;
        AddSpec(id, -1);
        return true;
    }
#endregion

#region PLANTS
    // rank of a plant: 0, 1, 2; -1 while its level is not reached
    public static int GetValue(UPGRADE_ENTITY entity)
    {
        if (entity == tempUpgrade && !GameLogic.isEnd)
            return 2;
        if ((int)entity < PLANT_COUNT && !_WasReached(PLANT_LEVEL[(int)entity] - 1))
            return -1;
        return PlayerPrefs.GetInt("apvdz_upgrade_" + (int)entity, 0);
    }

    public static void SetValue(UPGRADE_ENTITY entity, int value)
    {
        if ((int)entity < PLANT_COUNT && value >= 2 && PlayerPrefs.GetInt("apvdz_upgrade_" + (int)entity, 0) < 2)
            APvDZ_Progress.IncParam(ACHIEVEMENT.POLKAN);
        PlayerPrefs.SetInt("apvdz_upgrade_" + (int)entity, value);
        PlayerPrefs.Save();
    }

    // the super upgrade: more damage for every plant
    public static void AddDamage()
    {
        PlayerPrefs.SetInt("apvdz_add_damage", 1);
        PlayerPrefs.Save();
    }

    public static bool IsAddDamage()
    {
        return PlayerPrefs.GetInt("apvdz_add_damage", 0) == 1;
    }

    // level index from 0: the first level or the one before it was won
    private static bool _WasReached(int level)
    {
        return level <= 0 || APvDZ_Progress.GetLevelPoints((level - 1) / 30, (level - 1) % 30) > 0;
    }
#endregion

#region SHOP
    // shop items the player can buy now with these coins: plant promotions and super upgrades
    public static int GetShopEnabledPlantCount(int coins)
    {
        int count = 0;
        bool notAll = false;
        for (int i = 0; i < PLANT_COUNT; i++)
        {
            int value = GetValue((UPGRADE_ENTITY)i);
            if (value < 2)
                notAll = true;
            if (value >= 0 && value < 2 && CONST.PRICE_PLANT[value * 8 + i] <= coins)
                count++;
        }
        if (notAll && APvDZ_Progress.GetLevelPoints(0, 2) > 0 && CONST.PRICE_PLANT[7] <= coins)
            count++;
        if (!IsAddDamage() && CONST.PRICE_PLANT[15] <= coins)
            count++;
        return count;
    }

    // power-up packs (ShopLogic.BuySpec 0..6) the player can buy now with these coins
    public static int GetShopEnabledSpecCount(int coins)
    {
        int count = 0;
        for (int i = 0; i < 7; i++)
        {
            bool open = i < 6 ? GetSpec(2 - i / 2) >= 0 : GetSpec(0) >= 0 && GetSpec(1) >= 0 && GetSpec(2) >= 0;
            if (open && CONST.PRICE_SPEC[i] <= coins)
                count++;
        }
        return count;
    }

    public static int GetShopEnabledCount(int coins)
    {
        return GetShopEnabledPlantCount(coins) + GetShopEnabledSpecCount(coins);
    }
#endregion

#region LOCATIONS
    public static bool WasLocationUnlocked(int location)
    {
        return location <= 0 || PlayerPrefs.GetInt("apvdz_location_" + location, 0) == 1;
    }

    // opens the first closed location and gives its number; byStars: for the stars gathered, else bought for coins
    public static int UnlockNextLocation(bool byStars)
    {
        int location = 1;
        while (location < LOCATION_COUNT - 1 && WasLocationUnlocked(location))
            location++;
        PlayerPrefs.SetInt("apvdz_location_" + location, 1);
        PlayerPrefs.Save();
        Debug.Log("Unlock location " + location + (byStars ? " for stars" : " for coins"));
        return location;
    }

    // with the full game bought, a location opens once the last level of the one before is won
    public static void CheckUnlock()
    {
        if (PlayerPrefs.GetInt("apvdz_unlock", 0) != 1)
            return;
        for (int location = 1; location < LOCATION_COUNT; location++)
        {
            if (!WasLocationUnlocked(location) && APvDZ_Progress.GetLevelPoints(location - 1, 29) > 0)
                PlayerPrefs.SetInt("apvdz_location_" + location, 1);
        }
        PlayerPrefs.Save();
    }

    // the full game was bought (APvDZ_ITEM.UPGRADE): only ShopLogic.BuyCoins calls it, after the purchase
    public static void Unlock()
    {
        PlayerPrefs.SetInt("apvdz_unlock", 1);
        CheckUnlock();
    }
#endregion

    // starts over: coins, medals, lives, charges, ranks, locations (what was bought with money stays)
    public static void Reset()
    {
        PlayerPrefs.DeleteKey("apvdz_max_lifes_time");
        for (int i = 0; i < 3; i++)
            PlayerPrefs.DeleteKey("apvdz_spec_" + i);
        for (int i = 0; i < (int)UPGRADE_ENTITY.ALL; i++)
            PlayerPrefs.DeleteKey("apvdz_upgrade_" + i);
        PlayerPrefs.DeleteKey("apvdz_add_damage");
        for (int i = 1; i < LOCATION_COUNT; i++)
            PlayerPrefs.DeleteKey("apvdz_location_" + i);
        tempUpgrade = UPGRADE_ENTITY.ALL;
        _SetMedals(0);
        _SetCoins(0);
    }
}
