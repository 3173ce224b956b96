using System.Linq;
using UnityEngine;
using Xunit;

// The start, the main menu, the map and the shops through the IF interface, driven by taps on the buttons that `show` lists.
public class MenuTests
{
    static InterfaceAPvDZ Iface
    {
        get { return (InterfaceAPvDZ)InputManager.Interface; }
    }

    static void NoIntro()
    {
        PlayerPrefs.SetInt("was_intro", 1);
    }

    static void NoLives()
    {
        NoIntro();
        for (int i = 0; i < CONST.MAX_LIFE_COUNT; i++) Upgrade.SpendLife();
    }

    static string Label(IF_ACTION action, int value)
    {
        return ShowScreen.Buttons().First(b => b.action == action.ToString() && b.value == value).label;
    }

    static string Text(TEXT_ID id)
    {
        return LocalizedTexts.values[(int)id].values[(int)Localization_APvDZ.language];
    }

    // J1
    [Fact]
    public void BootSizesTheGridAndCameraAndOpensTheMainMenu()
    {
        Game.Boot(prefs: NoIntro);
        Assert.Equal(IF_MENU_ID.MENU_GAME, IF_Menu.active.id);
        Assert.Null(IF_Menu.activePopup);
        Assert.Equal(0.01f / 800 * 640, InputManager.pixelSize, 5);
        Assert.Equal(new Vector2(106, 100) * InputManager.pixelSize, CONST.CELL_SIZE);
        Assert.Equal(3.2f, Camera.main.orthographicSize, 3);
        Assert.Equal("Play", Label(IF_ACTION.CLICK_DEBUG, 0));
        Assert.NotNull(Object.FindObjectOfType<InterfaceLogicMainMenu>());
        Assert.Empty(Host.errors);
    }

    // J2: a level opens when the level before has points and its location is open
    [Fact]
    public void TheMapOpensOnlyLevelsThatFollowAPlayedLevelInAnOpenLocation()
    {
        Game.Boot(prefs: NoIntro);
        Game.Tap(IF_ACTION.CLICK_DEBUG, 0);
        Assert.Equal(IF_MENU_ID.LEVELS, IF_Menu.active.id);
        Game.Tap(IF_ACTION.LEVEL_START, 1);
        Assert.Null(IF_Menu.activePopup);
        Game.Tap(IF_ACTION.LEVEL_START, 0);
        Assert.Equal(IF_MENU_ID.INGAME, IF_Menu.activePopup.id);
        Assert.Equal(0, GameLogic.levelLocationNumber);
        Assert.Contains(AllBriefing.list[0, 0].lectures[0].caption, ShowScreen.Texts());
        Assert.Empty(Host.errors);

        // the first level of the second location: the level before has points, but the location is still locked
        Game.Boot(prefs: () => { NoIntro(); APvDZ_Progress.SetLevelPoints(0, 29, 100); });
        Game.Tap(IF_ACTION.CLICK_DEBUG, 0);
        Game.Tap(IF_ACTION.LEVEL_START, 30);
        Assert.Null(IF_Menu.activePopup);
    }

    // J3
    [Fact]
    public void TheNextLocationUnlocksOnlyWithEnoughStars()
    {
        Game.Boot(prefs: () => { NoIntro(); APvDZ_Progress.SetLevelPoints(0, 29, 1); });
        Game.Tap(IF_ACTION.CLICK_DEBUG, 0);
        Game.Tap(IF_ACTION.UNLOCK_NEXT_LOCATION, 1);
        Assert.Equal(BootScene.UNLOCK, IF_Menu.activePopup.id);
        Assert.Contains(APvDZ_Progress.GetStarCount() + "/60", ShowScreen.Texts());
        Assert.False(Upgrade.WasLocationUnlocked(1));

        Game.Boot(prefs: () => { NoIntro(); for (int j = 0; j < 30; j++) APvDZ_Progress.SetLevelPoints(0, j, 100000); });
        Assert.False(Upgrade.WasLocationUnlocked(1));
        Game.Tap(IF_ACTION.CLICK_DEBUG, 0);
        Assert.True(Upgrade.WasLocationUnlocked(1));
        Assert.False(Upgrade.WasLocationUnlocked(2));
        Assert.Empty(Host.errors);
    }

    // J4
    [Fact]
    public void TheBriefingsPlayStartsTheLevelOrWithNoLivesOpensTheLivesShop()
    {
        Game.Boot(prefs: NoLives);
        Game.Tap(IF_ACTION.CLICK_DEBUG, 0);
        Game.Tap(IF_ACTION.LEVEL_START, 0);
        Game.Tap(IF_ACTION.LEVEL_START, -1);
        Assert.Equal(IF_MENU_ID.SHOP_LIFE, IF_Menu.activePopup.id);
        Assert.Null(Object.FindObjectOfType<GameLogic>());

        Game.Boot(prefs: NoIntro);
        Game.Tap(IF_ACTION.CLICK_DEBUG, 0);
        Game.Tap(IF_ACTION.LEVEL_START, 0);
        Game.Tap(IF_ACTION.LEVEL_START, -1);
        Assert.NotNull(Object.FindObjectOfType<GameLogic>());
        Assert.Equal(0, GameLogic.levelLocationNumber);
    }

    // J14: no video to watch here: the lives stay as they are; past the daily count the video button is off
    [Fact]
    public void NoRewardedVideoGivesNoLives()
    {
        Game.Boot(prefs: NoLives);
        Game.Tap(IF_ACTION.CLICK_DEBUG, 0);
        Game.Tap(IF_ACTION.LEVEL_START, 0);
        Game.Tap(IF_ACTION.LEVEL_START, -1);
        Assert.False(Game.Tap(IF_ACTION.BUY_LIFE_VIDEO).disabled);
        Assert.Equal(IF_MENU_ID.ALERT_NO_INTERNET, IF_Menu.activePopup.id);
        Assert.Equal(0, Upgrade.GetLifes());

        Game.Boot(prefs: () => { NoLives(); PlayerPrefs.SetString("RewardedVideoTime", System.DateTime.UtcNow.Ticks.ToString()); PlayerPrefs.SetInt("RewardedVideoCount", 51); });
        Game.Tap(IF_ACTION.CLICK_DEBUG, 0);
        Game.Tap(IF_ACTION.LEVEL_START, 0);
        Game.Tap(IF_ACTION.LEVEL_START, -1);
        Assert.True(ShowScreen.Buttons().First(b => b.action == IF_ACTION.BUY_LIFE_VIDEO.ToString()).disabled);
    }

    // J15
    [Fact]
    public void ThePlantShopSellsAnUpgradeForCoinsAndOffersCoinsWhenShort()
    {
        int price = CONST.PRICE_PLANT[0];
        Game.Boot(prefs: () => { NoIntro(); Upgrade.AddCoins(price); });
        Game.Tap(IF_ACTION.GO_TO_SHOP, 0);
        Assert.Equal(IF_MENU_ID.SHOP_PLANT, IF_Menu.active.id);
        Assert.True(ShowScreen.Buttons().First(b => b.action == IF_ACTION.BUY_PLANT.ToString() && b.value == 0).disabled);
        Game.Tap(IF_ACTION.NONE);
        Game.Tap(IF_ACTION.BUY_PLANT, 0);
        Assert.Equal(IF_MENU_ID.SCREEN_SHOP_SUCCESS, IF_Menu.activePopup.id);
        Assert.Equal(1, Upgrade.GetValue(UPGRADE_ENTITY.SUNFLOWER));
        Assert.Equal(0, Upgrade.GetCoins());

        Game.Tap(IF_ACTION.NONE);
        Assert.Equal(IF_MENU_ID.SCREEN_SHOP, IF_Menu.active.id);
        Game.Tap(IF_ACTION.NONE);
        Game.Tap(IF_ACTION.BUY_PLANT, 0);
        Assert.Equal(IF_MENU_ID.SCREEN_NOT_ENOUGH, IF_Menu.activePopup.id);
        Assert.Equal(1, Upgrade.GetValue(UPGRADE_ENTITY.SUNFLOWER));
        Assert.Empty(Host.errors);
    }

    // J16: the store answers unpaid
    [Fact]
    public void AnUnpaidCoinPurchaseShowsTheFailureAndAddsNoCoins()
    {
        Game.Boot(prefs: NoIntro);
        Game.Tap(IF_ACTION.GO_TO_SHOP, 0);
        Assert.Equal(IF_MENU_ID.SHOP_COIN, IF_Menu.active.id);
        Game.Tap(IF_ACTION.BUY_COIN, 0);
        Assert.Equal(IF_MENU_ID.SCREEN_OPEN_MARKET_FAIL, IF_Menu.activePopup.id);
        Assert.Equal(0, Upgrade.GetCoins());
        Game.Tap(IF_ACTION.CHANGE_BACK_ACTION);
        Assert.Equal(IF_MENU_ID.SCREEN_SHOP_COINS, IF_Menu.active.id);
        Assert.Empty(Host.errors);
    }

    // J17: the like and the follow are checked first; without an answer there are no free coins
    [Fact]
    public void FreeCoinsNeedTheLikeOrFollowChecked()
    {
        Game.Boot(prefs: NoIntro);
        Game.Tap(IF_ACTION.GO_TO_SHOP, 0);
        // the like and follow lines are further down the list
        IF_Interface.Click(IF_ACTION.BUY_COIN, -2);
        Assert.Equal(IF_MENU_ID.SCREEN_NO_INTERNET, IF_Menu.activePopup.id);
        Game.Tap(IF_ACTION.NONE);
        IF_Interface.Click(IF_ACTION.BUY_COIN, -3);
        Assert.Equal(0, Upgrade.GetCoins());
        Assert.False(PlayerPrefs.HasKey("apvdz_fb_like") || PlayerPrefs.HasKey("apvdz_tw_follow"));
    }

    // J24
    [Fact]
    public void TheSoundButtonTogglesTheSound()
    {
        Game.Boot(prefs: NoIntro);
        Assert.True(SoundMusic.isOnSound);
        Game.Tap(IF_ACTION.SOUND);
        Assert.False(SoundMusic.isOnSound);
        Assert.Equal(1, Iface.soundIcon[0].index);
        Game.Tap(IF_ACTION.SOUND);
        Assert.True(SoundMusic.isOnSound);
        Assert.Equal(0, Iface.soundIcon[0].index);
    }

    // J25
    [Theory]
    [InlineData(SystemLanguage.Russian, LANGUAGE.RUSSIAN, false)]
    [InlineData(SystemLanguage.Japanese, LANGUAGE.JAPANESE, true)]
    public void TheMenuSpeaksTheSystemLanguage(SystemLanguage system, LANGUAGE language, bool asia)
    {
        Game.Boot(system, NoIntro);
        Assert.Equal(language, Localization_APvDZ.language);
        Assert.Equal(asia, InterfaceAPvDZ.isAsia);
        Assert.Equal(Text(TEXT_ID.PLAY), Label(IF_ACTION.CLICK_DEBUG, 0));
        Assert.NotEqual(LocalizedTexts.values[(int)TEXT_ID.PLAY].values[0], Label(IF_ACTION.CLICK_DEBUG, 0));
        Assert.Empty(Host.errors);
    }

    // J27: the promo server does not answer: an alert, no coins
    [Fact]
    public void APromoCodeWithoutTheServerGivesNoCoins()
    {
        Game.Boot(prefs: NoIntro);
        Game.Tap(IF_ACTION.EARN_COINS);
        Assert.Equal(IF_MENU_ID.WAIT, IF_Menu.activePopup.id);
        int alerts = AMAlerts.pendingCount;
        EtceteraAndroidManager.promptFinishedWithText("ZOMBIE");
        Assert.Equal(alerts + 1, AMAlerts.pendingCount);
        AMAlerts.Press(1);
        Assert.Equal(0, Upgrade.GetCoins());
        Assert.Equal(IF_MENU_ID._AD, IF_Menu.active.id);
        Assert.Empty(Host.errors);
    }

    // J28
    [Fact]
    public void EscapeOrTheExitButtonQuits()
    {
        Game.Boot(prefs: NoIntro);
        Host.Key(KeyCode.Escape);
        Host.Frame();
        Assert.True(Host.quit);

        Game.Boot(prefs: NoIntro);
        Game.Tap(IF_ACTION.CLICK_EXIT);
        Assert.True(Host.quit);
    }

    // J29
    [Fact]
    public void RemindersScheduledOnPauseAreCancelledOnResume()
    {
        Game.Boot(prefs: () => { NoIntro(); Upgrade.SpendLife(); });
        InputManager.Instance.OnApplicationPause(true);
        Assert.Equal(CONST.NOTIFICATION_PERIOD.Length + 1, EtceteraAndroid.pendingNotifications.Count);
        InputManager.Instance.OnApplicationPause(false);
        Assert.Empty(EtceteraAndroid.pendingNotifications);
    }

    // J30
    [Fact]
    public void TheDebugButtonsAddCoinsAndReset()
    {
        Game.Boot(prefs: () => { NoIntro(); Upgrade.SetValue(UPGRADE_ENTITY.SUNFLOWER, 2); });
        Game.Tap((IF_ACTION)IF_Action.DEBUG_MONEY);
        Assert.Equal(1000, Upgrade.GetCoins());
        Game.Tap(IF_ACTION.RESET);
        Assert.Equal(0, Upgrade.GetCoins());
        Assert.Equal(0, Upgrade.GetValue(UPGRADE_ENTITY.SUNFLOWER));
    }
}
