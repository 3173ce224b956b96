/*
 * Tests for the game's persistent progress: lives that come back over time, coin and medal
 * balances, power-up charges, saving and reloading, stars and location unlocks, and whether a boss
 * retires or dies. Each test starts from Host.Reset or Game.Boot, because Upgrade, APvDZ_Progress
 * and PlayerPrefs keep their state in statics shared by every test. Within a test, the calls run
 * in order and each assertion depends on the state the earlier calls left.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The rules the jobs rest on, kept by Upgrade, APvDZ_Progress and CONST in PlayerPrefs.
public class ProgressTests
{
    // Upgrade reads the real clock: time passing is the stored "all lives back" time moving earlier.
    static void Wait(double seconds)
    {
        // Parsing throws unless the key already holds a tick count, so Wait is only called after a
        // life has been spent.
        long ticks = long.Parse(PlayerPrefs.GetString("apvdz_max_lifes_time"));
        PlayerPrefs.SetString("apvdz_max_lifes_time", (ticks - TimeSpan.FromSeconds(seconds).Ticks).ToString());
    }

    [Fact]
    public void LivesAreSpentDownToNoneAndComeBackOverTimeUpToTheMaximum()
    {
        Host.Reset();
        Assert.Equal(CONST.MAX_LIFE_COUNT, Upgrade.GetLifes());

        Upgrade.SpendLife();
        Upgrade.SpendLife();
        Assert.Equal(CONST.MAX_LIFE_COUNT - 2, Upgrade.GetLifes());
        // Two lives spent means the next one returns in about thirty minutes; the two-second
        // margin covers time the test itself takes.
        Assert.InRange(Upgrade.GetNextSeconds(), 30 * 60 - 2, 30 * 60);

        Wait(30 * 60 + 10);
        Assert.Equal(CONST.MAX_LIFE_COUNT - 1, Upgrade.GetLifes());
        // After 30 minutes 10 seconds, one life is back and the 10 extra seconds carry over, so
        // the next life is due in 1790 seconds, with the same margin.
        Assert.InRange(Upgrade.GetNextSeconds(), 30 * 60 - 12, 30 * 60 - 10);

        // a long wait fills the lives, and the time beyond the full count is no credit for later
        Wait(10 * 60 * 60);
        Assert.Equal(CONST.MAX_LIFE_COUNT, Upgrade.GetLifes());
        // Lives are full, so a single spend must leave exactly MAX_LIFE_COUNT - 1.
        Upgrade.SpendLife();
        Assert.Equal(CONST.MAX_LIFE_COUNT - 1, Upgrade.GetLifes());

        // Spending more lives than remain stops the count at zero, not below it.
        for (int i = 0; i < CONST.MAX_LIFE_COUNT + 2; i++)
            Upgrade.SpendLife();
        Assert.Equal(0, Upgrade.GetLifes());
        // With none left, full recovery is at most 30 minutes per life away.
        Assert.True(Upgrade.maxLifesTime <= DateTime.UtcNow.AddMinutes(30 * CONST.MAX_LIFE_COUNT));

        // a life given back (rewarded video) never lifts the count past the maximum
        Upgrade.UnSpendLife(1, true);
        Assert.Equal(1, Upgrade.GetLifes());
        // Giving back more lives than are missing stops the count at the maximum.
        Upgrade.UnSpendLife(CONST.MAX_LIFE_COUNT + 3);
        Assert.Equal(CONST.MAX_LIFE_COUNT, Upgrade.GetLifes());
        // From full, one spend takes the count down by exactly one.
        Upgrade.SpendLife();
        Assert.Equal(CONST.MAX_LIFE_COUNT - 1, Upgrade.GetLifes());
    }

    [Fact]
    public void CoinsAndMedalsAreRefusedWhenShortAndEveryChangeIsReported()
    {
        Host.Reset();
        List<int> coins = new List<int>(), medals = new List<int>();
        // Each event value is recorded, so the order and number of reports can be checked.
        Action<int> onCoins = coins.Add, onMedals = medals.Add;
        Upgrade.onChangeCoins += onCoins;
        Upgrade.onChangeMedals += onMedals;
        // The handlers are static, so they are removed in finally and cannot leak into other
        // tests, even if an assertion throws.
        try
        {
            Upgrade.AddCoins(300);
            Assert.False(Upgrade.SpendCoins(301));
            Assert.True(Upgrade.SpendCoins(300));
            Assert.False(Upgrade.SpendCoins(1));
            Upgrade.AddMedals(5);
            Assert.False(Upgrade.SpendMedals(6));
            Assert.True(Upgrade.SpendMedals(2));
        }
        finally
        {
            Upgrade.onChangeCoins -= onCoins;
            Upgrade.onChangeMedals -= onMedals;
        }
        // Refused spends raise no event, and each accepted change reports the new total: 300, then
        // 0 for coins; 5, then 3 for medals.
        Assert.Equal(new[] { 300, 0 }, coins);
        Assert.Equal(new[] { 5, 3 }, medals);
        Assert.Equal(3, Upgrade.GetMedals());
    }

    [Fact]
    public void APowerUpChargeIsUsedOnlyWhenOneIsLeft()
    {
        Game.Boot();
        Assert.False(Upgrade.UseSpec(1));
        // A value of -1 marks a power-up that has not been opened.
        Assert.Equal(-1, Upgrade.GetSpec(1));

        // the level that shows the button opens it (SpecialButton / PowerupButton), a pack adds charges
        Upgrade.AddSpec(1, -Upgrade.GetSpec(1));
        Assert.False(Upgrade.UseSpec(1));
        // The charge count comes from the flat table, at index 1 * 7 + 2 = 9.
        Upgrade.AddSpec(1, CONST.POWERUP_ADD_COUNT[1 * 7 + 2]);
        Assert.True(Upgrade.UseSpec(1));
        Assert.False(Upgrade.UseSpec(1));
        Assert.Equal(0, Upgrade.GetSpec(1));
        // (UseSpec asks the in-game buttons for lent charges) the game ends as a closed app would, for the tests that only reset the engine
        foreach (GameObject g in UnityEngine.Object.FindObjectsOfType<GameObject>()) if (g && g.transform.parent == null) UnityEngine.Object.DestroyImmediate(g);
    }

    [Fact]
    public void RanksCoinsLivesAndProgressSurviveASaveAndReload()
    {
        // The prefs file is a fresh temporary file, so the reload reads only what this test wrote.
        string path = Path.GetTempFileName();
        try
        {
            Host.Reset();
            Upgrade.tempUpgrade = UPGRADE_ENTITY.ALL;
            Host.prefsPath = path;
            Assert.Equal(-1, Upgrade.GetValue(UPGRADE_ENTITY.TOMATO));
            APvDZ_Progress.SetLevelPoints(0, 1, 1600);
            // The lower score does not replace the 1600 kept for the level.
            APvDZ_Progress.SetLevelPoints(0, 1, 900);
            APvDZ_Progress.SetPlayed(0, 1);
            Upgrade.SetValue(UPGRADE_ENTITY.TOMATO, 1);
            Upgrade.AddDamage();
            Upgrade.AddCoins(1234);
            Upgrade.AddSpec(2, 3);
            Upgrade.SpendLife();
            Upgrade.UnlockNextLocation(true);

            // The reset clears the in-memory state; pointing at the same file and calling Init
            // loads everything back from disk.
            Host.Reset();
            Host.prefsPath = path;
            APvDZ_Progress.Init();
            Assert.Equal(1600, APvDZ_Progress.GetLevelPoints(0, 1));
            Assert.True(APvDZ_Progress.WasPlayed(0, 1));
            Assert.Equal(1, Upgrade.GetValue(UPGRADE_ENTITY.TOMATO));
            Assert.Equal(-1, Upgrade.GetValue(UPGRADE_ENTITY.CORN));
            Assert.True(Upgrade.IsAddDamage());
            Assert.Equal(1234, Upgrade.GetCoins());
            // The count began at -1, so adding 3 stores 2.
            Assert.Equal(2, Upgrade.GetSpec(2));
            Assert.Equal(CONST.MAX_LIFE_COUNT - 1, Upgrade.GetLifes());
            Assert.True(Upgrade.WasLocationUnlocked(1));
            Assert.False(Upgrade.WasLocationUnlocked(2));
        }
        finally
        {
            // Resetting before the delete leaves no later test writing to the removed file.
            Host.Reset();
            File.Delete(path);
        }
    }

    [Fact]
    public void StarsAreCountedFromPointsAndOpenTheLocationsInTurn()
    {
        Host.Reset();
        // One point below the first star price earns 0 stars, the exact second price earns 2, and
        // one above the third earns 3, for a total of 5.
        APvDZ_Progress.SetLevelPoints(0, 0, CONST.STAR_PRICE[0, 0, 0] - 1);
        APvDZ_Progress.SetLevelPoints(0, 1, CONST.STAR_PRICE[0, 1, 1]);
        APvDZ_Progress.SetLevelPoints(1, 5, CONST.STAR_PRICE[1, 5, 2] + 1);
        Assert.Equal(0, APvDZ_Progress.GetLevelStars(0, 0));
        Assert.Equal(2, APvDZ_Progress.GetLevelStars(0, 1));
        Assert.Equal(3, APvDZ_Progress.GetLevelStars(1, 5));
        Assert.Equal(5, APvDZ_Progress.GetStarCount());

        // the whole first location on three stars opens the second, not the third
        for (int level = 0; level < 30; level++)
            APvDZ_Progress.SetLevelPoints(0, level, CONST.STAR_PRICE[0, level, 2]);
        // Thirty levels at three stars reach the second location's star price but stay under the
        // third's.
        Assert.InRange(APvDZ_Progress.GetStarCount(), CONST.LOCATION_START_PRICE[1], CONST.LOCATION_START_PRICE[2] - 1);

        Assert.False(Upgrade.WasLocationUnlocked(1));
        // Each call returns the index of the location it opened, going up one at a time.
        Assert.Equal(1, Upgrade.UnlockNextLocation(true));
        Assert.Equal(2, Upgrade.UnlockNextLocation(true));
        Assert.Equal(3, Upgrade.UnlockNextLocation(false));

        // with the full game bought, winning a location's last level opens the next one
        Host.Reset();
        APvDZ_Progress.SetLevelPoints(0, 29, 10);
        // Winning the last level does not open the next location while the game is not bought.
        Upgrade.CheckUnlock();
        Assert.False(Upgrade.WasLocationUnlocked(1));
        Upgrade.Unlock();
        // After the purchase, the earlier win on level 29 opens only location 1.
        Assert.True(Upgrade.WasLocationUnlocked(1));
        Assert.False(Upgrade.WasLocationUnlocked(2));
    }

    [Fact]
    public void BossesGetAwayOnTheirEarlyLevelsAndDieOnTheirLast()
    {
        Host.Reset();
        // The arguments are boss type, location and level.
        Assert.True(CONST.MUST_BOSS_RETIRE(BOSS_TYPE.DEFAULT, 0, 9));
        Assert.True(CONST.MUST_BOSS_DIE(BOSS_TYPE.DEFAULT, 0, 29));
        Assert.False(CONST.MUST_BOSS_DIE(BOSS_TYPE.DEFAULT, 1, 29));
        Assert.True(CONST.MUST_BOSS_DIE(BOSS_TYPE.DRACULA, 1, 29));
        Assert.True(CONST.MUST_BOSS_RETIRE(BOSS_TYPE.DYSON, 2, 14));
        Assert.False(CONST.MUST_BOSS_RETIRE(BOSS_TYPE.ZOMBOPOLEON, 2, 14));
        Assert.True(CONST.MUST_BOSS_DIE(BOSS_TYPE.ZOMBOPOLEON, 2, 29));
        Assert.True(CONST.MUST_BOSS_DIE(BOSS_TYPE.KING, 3, 0));

        // NONE: any boss (DefaultBoss and Enemies ask whether the boss of this level gets away)
        Assert.True(CONST.MUST_BOSS_RETIRE(BOSS_TYPE.NONE, 1, 19));
        Assert.True(CONST.MUST_BOSS_DIE(BOSS_TYPE.NONE, 2, 24));
        Assert.False(CONST.MUST_BOSS_RETIRE(BOSS_TYPE.NONE, 0, 29));
    }
}
