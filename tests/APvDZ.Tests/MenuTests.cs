/*
 * Boots the game through Game.Boot with a prefs callback that seeds PlayerPrefs, progress, coins
 * and lives. It then drives the menus by Game.Tap on listed buttons, by IF_Interface.Click or by
 * raw Host taps and frames, and asserts on the active menu and popup, saved progress and
 * Host.errors. Helpers read button labels, localized texts and achievement lines from the same
 * tables the game draws, so the expected strings follow the current language. Each test boots
 * anew, and several boot twice to compare two seeded states.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The start, the main menu, the map and the shops through the IF interface, driven by taps on the buttons that `show` lists.
public class MenuTests
{
    /// <summary>
    /// Casts the interface object that InputManager holds to the game's own interface type, so its
    /// containers, icons and buttons can be read.
    /// </summary>
    static InterfaceAPvDZ Iface
    {
        get { return (InterfaceAPvDZ)InputManager.Interface; }
    }

    static void NoIntro()
    {
        // With was_intro set, Boot opens the main menu (MENU_GAME) instead of starting the intro.
        PlayerPrefs.SetInt("was_intro", 1);
    }

    static void NoLives()
    {
        NoIntro();
        // Spending MAX_LIFE_COUNT lives leaves the zero lives that the lives tests assert.
        for (int i = 0; i < CONST.MAX_LIFE_COUNT; i++) Upgrade.SpendLife();
    }

    // from the map, the first level's briefing and its play button
    static void PlayTheFirstLevel(System.Action prefs)
    {
        Game.Boot(prefs: prefs);
        // CLICK_DEBUG 0 is the main menu's Play button, which opens the LEVELS map; LEVEL_START 0
        // opens the first level's briefing popup, and value -1 is that briefing's play.
        Game.Tap(IF_ACTION.CLICK_DEBUG, 0);
        Game.Tap(IF_ACTION.LEVEL_START, 0);
        Game.Tap(IF_ACTION.LEVEL_START, -1);
    }

    static string Label(IF_ACTION action, int value)
    {
        // Matches the action by its enum name, as ShowScreen lists it; First throws if no such
        // button is on screen, which fails the test.
        return ShowScreen.Buttons().First(b => b.action == action.ToString() && b.value == value).label;
    }

    static string Text(TEXT_ID id)
    {
        // Rows are indexed by text id and columns by the current language, so the expected text
        // follows whatever language Boot chose.
        return LocalizedTexts.values[(int)id].values[(int)Localization_APvDZ.language];
    }

    static string[] Desc(ACHIEVEMENT id)
    {
        return AchievementDesc.list[(int)id].description[(int)Localization_APvDZ.language].Split('\n');
    }

    // the colour the element is drawn in
    static Color Tint(IF_ElementVisible e)
    {
        // Reads the colour of the mesh's first vertex; the achievement test expects white once the
        // achievement is earned and another colour before.
        return e.GetComponent<MeshFilter>().sharedMesh.colors[0];
    }

    // taps the button with this label (an achievement line by its caption)
    static void TapLabel(string label)
    {
        ShowScreen.Button b = ShowScreen.Buttons().First(x => x.label == label);
        // Taps the centre of the button's screen rect and runs three frames, so the tap is handled
        // before the caller asserts.
        Host.Tap(b.rect.center.x, b.rect.center.y);
        Host.Frames(3);
    }

    // J1
    [Fact]
    public void BootSizesTheGridAndCameraAndOpensTheMainMenu()
    {
        Game.Boot(prefs: NoIntro);
        Assert.Equal(IF_MENU_ID.MENU_GAME, IF_Menu.active.id);
        Assert.Null(IF_Menu.activePopup);
        // 0.01 / 800 * 640 = 0.008 world units per pixel, so CELL_SIZE is (0.848, 0.8) and the
        // orthographic size 3.2 equals 400 of those pixels.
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
        // Level 1's predecessor, level 0, has no points yet, so this tap opens no briefing, while
        // level 0 opens with no points anywhere.
        Game.Tap(IF_ACTION.LEVEL_START, 1);
        Assert.Null(IF_Menu.activePopup);
        Game.Tap(IF_ACTION.LEVEL_START, 0);
        Assert.Equal(IF_MENU_ID.INGAME, IF_Menu.activePopup.id);
        Assert.Equal(0, GameLogic.levelLocationNumber);
        // The briefing shows the caption of the first lecture for location 0, level 0.
        Assert.Contains(AllBriefing.list[0, 0].lectures[0].caption, ShowScreen.Texts());
        Assert.Empty(Host.errors);

        // the first level of the second location: the level before has points, but the location is still locked
        Game.Boot(prefs: () => { NoIntro(); APvDZ_Progress.SetLevelPoints(0, 29, 100); });
        Game.Tap(IF_ACTION.CLICK_DEBUG, 0);
        // The map numbers levels across locations as location = n / 30 and index = n % 30, so 30
        // is location 1, index 0.
        Game.Tap(IF_ACTION.LEVEL_START, 30);
        Assert.Null(IF_Menu.activePopup);
    }

    // J3
    [Fact]
    public void TheNextLocationUnlocksOnlyWithEnoughStars()
    {
        // One point on level 29 earns too few stars for the unlock, and exactly PRICE_SPEC[8]
        // coins pays for it, leaving 0.
        Game.Boot(prefs: () => { NoIntro(); APvDZ_Progress.SetLevelPoints(0, 29, 1); Upgrade.AddCoins(CONST.PRICE_SPEC[8]); });
        Game.Tap(IF_ACTION.CLICK_DEBUG, 0);
        Game.Tap(IF_ACTION.UNLOCK_NEXT_LOCATION, 1);
        Assert.Equal(BootScene.UNLOCK, IF_Menu.activePopup.id);
        // The popup shows the current star count as count/60.
        Assert.Contains(APvDZ_Progress.GetStarCount() + "/60", ShowScreen.Texts());
        Assert.False(Upgrade.WasLocationUnlocked(1));
        // or for coins
        Game.Tap(IF_ACTION.BUY_SPEC, 8);
        Assert.True(Upgrade.WasLocationUnlocked(1));
        Assert.Equal(0, Upgrade.GetCoins());

        // Thirty levels at 100000 points each give location 0 enough stars, yet the unlock happens
        // only once the map is opened, and only for location 1.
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
        PlayTheFirstLevel(NoLives);
        // With no lives, the briefing's play opens the lives shop and no GameLogic is created, so
        // the level never loads.
        Assert.Equal(IF_MENU_ID.SHOP_LIFE, IF_Menu.activePopup.id);
        Assert.Null(Object.FindObjectOfType<GameLogic>());

        PlayTheFirstLevel(NoIntro);
        Assert.NotNull(Object.FindObjectOfType<GameLogic>());
        Assert.Equal(0, GameLogic.levelLocationNumber);
    }

    // J14: no video to watch here: the lives stay as they are; past the daily count the video button is off
    [Fact]
    public void NoRewardedVideoGivesNoLives()
    {
        PlayTheFirstLevel(NoLives);
        // Game.Tap returns the tapped button; it is enabled, yet the tap ends in ALERT_NO_INTERNET
        // with lives still at 0.
        Assert.False(Game.Tap(IF_ACTION.BUY_LIFE_VIDEO).disabled);
        Assert.Equal(IF_MENU_ID.ALERT_NO_INTERNET, IF_Menu.activePopup.id);
        Assert.Equal(0, Upgrade.GetLifes());

        // The video time is stored as the current UtcNow ticks in text, paired with a count of 51.
        PlayTheFirstLevel(() => { NoLives(); PlayerPrefs.SetString("RewardedVideoTime", System.DateTime.UtcNow.Ticks.ToString()); PlayerPrefs.SetInt("RewardedVideoCount", 51); });
        Assert.True(ShowScreen.Buttons().First(b => b.action == IF_ACTION.BUY_LIFE_VIDEO.ToString()).disabled);
    }

    // J14: all the lives for the 5000 coins that the game's text names, refused with fewer
    [Fact]
    public void AllLivesAreBoughtForTheirCoinsAndRefusedWhenShort()
    {
        // 4999 coins is one short of the price, so BUY_SPEC 7 opens SCREEN_NOT_ENOUGH and no lives
        // are added.
        PlayTheFirstLevel(() => { NoLives(); Upgrade.AddCoins(4999); });
        Game.Tap(IF_ACTION.BUY_SPEC, 7);
        Assert.Equal(IF_MENU_ID.SCREEN_NOT_ENOUGH, IF_Menu.activePopup.id);
        Assert.Equal(0, Upgrade.GetLifes());

        PlayTheFirstLevel(() => { NoLives(); Upgrade.AddCoins(5000); });
        Game.Tap(IF_ACTION.BUY_SPEC, 7);
        // Exactly 5000 coins buys all MAX_LIFE_COUNT lives at once and closes the popup, leaving a
        // balance of 0.
        Assert.Equal(CONST.MAX_LIFE_COUNT, Upgrade.GetLifes());
        Assert.Null(IF_Menu.activePopup);
        Assert.Equal(0, Upgrade.GetCoins());
        Assert.Empty(Host.errors);
    }

    // J15
    [Fact]
    public void ThePlantShopSellsAnUpgradeForCoinsAndOffersCoinsWhenShort()
    {
        int price = CONST.PRICE_PLANT[0];
        Game.Boot(prefs: () => { NoIntro(); Upgrade.AddCoins(price); });
        Game.Tap(IF_ACTION.GO_TO_SHOP, 0);
        Assert.Equal(IF_MENU_ID.SHOP_PLANT, IF_Menu.active.id);
        // The plant line's buy button starts disabled; BUY_PLANT 0 goes through only after the
        // NONE tap.
        Assert.True(ShowScreen.Buttons().First(b => b.action == IF_ACTION.BUY_PLANT.ToString() && b.value == 0).disabled);
        Game.Tap(IF_ACTION.NONE);
        Game.Tap(IF_ACTION.BUY_PLANT, 0);
        Assert.Equal(IF_MENU_ID.SCREEN_SHOP_SUCCESS, IF_Menu.activePopup.id);
        // The purchase raises SUNFLOWER from 0 to 1 and spends exactly PRICE_PLANT[0].
        Assert.Equal(1, Upgrade.GetValue(UPGRADE_ENTITY.SUNFLOWER));
        Assert.Equal(0, Upgrade.GetCoins());

        Game.Tap(IF_ACTION.NONE);
        // Closing the success popup lands on SCREEN_SHOP rather than SHOP_PLANT.
        Assert.Equal(IF_MENU_ID.SCREEN_SHOP, IF_Menu.active.id);
        Game.Tap(IF_ACTION.NONE);
        Game.Tap(IF_ACTION.BUY_PLANT, 0);
        Assert.Equal(IF_MENU_ID.SCREEN_NOT_ENOUGH, IF_Menu.activePopup.id);
        Assert.Equal(1, Upgrade.GetValue(UPGRADE_ENTITY.SUNFLOWER));
        // the offered coin pack goes to the store, which answers unpaid
        Game.Tap(IF_ACTION.BUY_NOT_ENOUGH);
        Assert.Equal(IF_MENU_ID.SCREEN_OPEN_MARKET_FAIL, IF_Menu.activePopup.id);
        Assert.Equal(0, Upgrade.GetCoins());
        Game.Tap(IF_ACTION.NONE);
        Game.Tap(IF_ACTION.GO_TO_MENU);
        Assert.Equal(IF_MENU_ID.MENU_GAME, IF_Menu.active.id);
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
        // restoring the full game finds nothing: the failure, then the main menu
        Game.Tap(IF_ACTION.GO_TO_MENU);
        Game.Tap((IF_ACTION)IF_Action.CLICK_REMOVE_ADS, 6);
        Assert.Equal(IF_MENU_ID.SCREEN_OPEN_MARKET_FAIL, IF_Menu.activePopup.id);
        Game.Tap(IF_ACTION.NONE);
        Assert.Equal(IF_MENU_ID.SCREEN_MAIN_MENU, IF_Menu.active.id);
        Assert.Empty(Host.errors);
    }

    // J17: without internet the no-internet screen; with it the like needs the server, the follow the binding, and neither answers: no free coins
    [Fact]
    public void FreeCoinsNeedTheLikeOrFollowChecked()
    {
        Game.Boot(prefs: NoIntro);
        Game.Tap(IF_ACTION.GO_TO_SHOP, 0);
        // the like and follow lines are further down the list
        IF_Interface.Click(IF_ACTION.BUY_COIN, -2);
        Assert.Equal(IF_MENU_ID.SCREEN_NO_INTERNET, IF_Menu.activePopup.id);

        // From here on the game sees a LAN connection, so -2 no longer opens SCREEN_NO_INTERNET
        // and the coin shop stays active.
        Host.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        IF_Interface.Click(IF_ACTION.BUY_COIN, -2);
        Assert.Equal(IF_MENU_ID.SCREEN_SHOP_COINS, IF_Menu.active.id);
        IF_Interface.Click(IF_ACTION.BUY_COIN, -3);
        Assert.Null(IF_Menu.activePopup);
        Assert.Equal(0, Upgrade.GetCoins());
        // The like and follow flags stay unwritten in PlayerPrefs.
        Assert.False(PlayerPrefs.HasKey("apvdz_fb_like") || PlayerPrefs.HasKey("apvdz_tw_follow"));
        Assert.Empty(Host.errors);
    }

    // J21: progress earned in play shows on the achievements screen; a post fails (no internet, then not signed in) and is not recorded
    [Fact]
    public void AnEarnedAchievementShowsItsProgressAndAFailedPostIsNotRecorded()
    {
        ACHIEVEMENT id = ACHIEVEMENT.INFANTRY_GRENADE;
        Game.Boot(prefs: NoIntro);
        // Nine increments leave INFANTRY_GRENADE unearned; the tenth, below, adds it to
        // newAchievements.
        for (int i = 0; i < 9; i++) APvDZ_Progress.IncParam(id);
        Game.Tap(IF_ACTION.CLICK_DEBUG, 1);
        Assert.Equal(BootScene.ACHIEVEMENTS, IF_Menu.active.id);
        IF_ButtonAchievement line = Iface.achievementContainer.list.First(b => b.index == (int)id);
        Assert.NotEqual(Color.white, Tint(line.icon));
        TapLabel("<");
        APvDZ_Progress.IncParam(id);
        Assert.Contains(id, APvDZ_Progress.newAchievements);
        Game.Tap(IF_ACTION.CLICK_DEBUG, 1);
        Assert.Equal(Color.white, Tint(line.icon));
        Assert.Equal(Desc(id)[3] + "\n" + Desc(id)[4], line.description.text);

        // down the list, the line opens with its posting buttons
        Host.Drag(640, 150, 640, 650, 20);
        Host.Frames(120);
        TapLabel(Desc(id)[0]);
        Assert.Same(line, Iface.achievementContainer.currentOpen);
        Game.Tap(IF_ACTION.POST_FACEBOOK, (int)id);
        // Without internet the post opens ALERT_CANTLOAD, which GO_TO_MENU closes.
        Assert.Equal(IF_MENU_ID.ALERT_CANTLOAD, IF_Menu.activePopup.id);
        Game.Tap(IF_ACTION.GO_TO_MENU);
        Assert.Null(IF_Menu.activePopup);
        Host.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        // With the connection up, both posts are accepted as taps yet leave no trace: no popup, no
        // posted flag and no check mark.
        Assert.False(Game.Tap(IF_ACTION.POST_FACEBOOK, (int)id).disabled);
        Assert.False(Game.Tap(IF_ACTION.POST_TWITTER, (int)id).disabled);
        Assert.Null(IF_Menu.activePopup);
        Assert.False(APvDZ_Progress.WasPostedFacebook(id) || APvDZ_Progress.WasPostedTwitter(id));
        Assert.False(ShowScreen.Buttons().First(b => b.action == IF_ACTION.POST_FACEBOOK.ToString() && b.value == (int)id).disabled);
        Assert.False(line.fCheck.renderer.enabled || line.tCheck.renderer.enabled);
        Assert.Empty(Host.errors);
    }

    // J22: the server and the social binding fail: no friends on the map, only the player's own line in the level's scores
    [Fact]
    public void FacebookFriendsWithoutTheServerShowNoFriends()
    {
        Game.Boot(prefs: NoIntro);
        Game.Tap(IF_ACTION.CLICK_DEBUG, 0);
        Game.Tap(IF_ACTION.UPLOAD_SCORES, 0);
        // the briefing shows the score of the level opened, not of the one the scores were first drawn for
        APvDZ_Progress.SetLevelPoints(0, 0, 12345);
        Game.Tap(IF_ACTION.LEVEL_START, 0);
        Game.Tap(IF_ACTION.UPLOAD_SCORES, 2);
        IF_Interface.Click(IF_ACTION.UPLOAD_SCORES, 1);
        Host.Frames(3);
        Assert.Equal(IF_MENU_ID.INGAME, IF_Menu.activePopup.id);
        Assert.Contains(Text(TEXT_ID.ME) + "\n12345", ShowScreen.Texts());
        // Of the five score frames, only the first, the player's own, is shown.
        Assert.Equal(new[] { true, false, false, false, false }, Object.FindObjectOfType<Scores>().frames.Select(f => f.activeSelf));
        // The first UPLOAD_SCORES button still holds value 2 after the direct Click with value 1.
        Assert.Equal(2, ShowScreen.Buttons().First(b => b.action == IF_ACTION.UPLOAD_SCORES.ToString()).value);
        Assert.All(Iface.locationsContainer.friendAvatars, f => Assert.False(f.transform.parent.gameObject.activeSelf));
        Assert.Empty(Host.errors);
    }

    // J24
    [Fact]
    public void TheSoundButtonTogglesTheSound()
    {
        Game.Boot(prefs: NoIntro);
        Assert.True(SoundMusic.isOnSound);
        Game.Tap(IF_ACTION.SOUND);
        Assert.False(SoundMusic.isOnSound);
        // soundIcon[0] switches to index 1 when sound is off and back to 0 when it is on.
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
        // Comparing against column 0 of the PLAY row shows the label really changed language and
        // did not merely match a shared default.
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
        // Console.Error is swapped for a StringWriter so the request URL the game writes there can
        // be searched; it is put back right after the frame.
        var log = new System.IO.StringWriter();
        var err = System.Console.Error;
        System.Console.SetError(log);
        // Simulates the prompt returning a code with a space, an ampersand and an equals sign,
        // each of which must be escaped in the query.
        EtceteraAndroidManager.promptFinishedWithText("ZOMBIE 1&x=2");
        Host.Frame();
        System.Console.SetError(err);
        // the code is sent as one escaped value
        Assert.Contains("?code=ZOMBIE%201%26x%3D2&uid=", log.ToString());
        // One more alert is pending for the failed request; pressing its button 1 adds no coins
        // and leaves the _AD menu active.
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
        // The Escape press is followed by one Host.Frame before Host.quit is checked.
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
        // Spending one life leaves lives below the maximum; pausing then schedules
        // NOTIFICATION_PERIOD.Length + 1 notifications (4 for three periods), and resuming cancels
        // all of them.
        Game.Boot(prefs: () => { NoIntro(); Upgrade.SpendLife(); });
        Host.Pause(true);
        Assert.Equal(CONST.NOTIFICATION_PERIOD.Length + 1, EtceteraAndroid.pendingNotifications.Count);
        Host.Pause(false);
        Assert.Empty(EtceteraAndroid.pendingNotifications);
    }

    // J30
    [Fact]
    public void TheDebugButtonsAddCoinsAndReset()
    {
        Game.Boot(prefs: () => { NoIntro(); Upgrade.SetValue(UPGRADE_ENTITY.SUNFLOWER, 2); });
        // DEBUG_MONEY is taken from IF_Action; starting from zero, it gives 1000 coins.
        Game.Tap((IF_ACTION)IF_Action.DEBUG_MONEY);
        Assert.Equal(1000, Upgrade.GetCoins());
        // RESET clears both the coins and the SUNFLOWER level of 2 that prefs set.
        Game.Tap(IF_ACTION.RESET);
        Assert.Equal(0, Upgrade.GetCoins());
        Assert.Equal(0, Upgrade.GetValue(UPGRADE_ENTITY.SUNFLOWER));
    }
}
