/*
 * Tests that load the uGUI "interface" scene either bare (Load) or beside a started level (Play),
 * look up menus through MenuController and press named Selectables through Host.Click, then check
 * game state such as medals, lives, coins, popups and prefs. The game keeps much of its state in
 * statics (Upgrade, Discount.list, MenuController.startMenuIndex, SoundMusic, Console.Error), so
 * tests set that state before they act and restore it in finally blocks where later tests depend
 * on it. Most tests end by requiring that Host.errors is empty.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The uGUI screens of the "interface" scene (MenuController, BaseMenu and its subclasses), driven by clicks on their buttons.
public class InterfaceTests
{
    // the scene alone: its screens need no boot (the previous game ends first, as in Game.Boot)
    static void Load()
    {
        foreach (GameObject g in Object.FindObjectsOfType<GameObject>())
            if (g && g.transform.parent == null) Object.DestroyImmediate(g);
        Host.Reset();
        Scenes.Register();
        Host.LoadScene("interface");
        // Destroy only queues its target in Host._destroyQueue for a later time, so the roots are
        // removed with DestroyImmediate to be gone before Host.Reset runs; the g check skips
        // objects already destroyed, and only roots are passed.
        Host.Frames(2);
    }

    // the first level in play (the IF path), the scene beside it as a uGUI level holds its screens
    static void Play(System.Action prefs = null)
    {
        // Game.Boot runs the prefs callback after its reset and before the boot scene loads, so
        // was_intro and the caller's changes are already stored when the game first reads them.
        Game.Boot(prefs: () => { PlayerPrefs.SetInt("was_intro", 1); prefs?.Invoke(); });
        // The level is started through the static click handler rather than by taps on screen.
        IF_Interface.Click(IF_ACTION.LEVEL_START, 0);
        IF_Interface.Click(IF_ACTION.LEVEL_START, -1);
        Host.Frames(3);
        // The interface scene is loaded beside the running level instead of replacing it, and 120
        // frames give the asynchronous load time to finish.
        Application.LoadLevelAdditiveAsync("interface");
        Host.Frames(120);
    }

    static T Menu<T>() where T : BaseMenu
    {
        return MenuController.GetMenu<T>();
    }

    static T Find<T>(string name) where T : Component
    {
        // First throws when no active object has the name, so a missing object fails the test at
        // this point.
        return Object.FindObjectsOfType<T>().First(c => c.name == name && c.gameObject.activeInHierarchy);
    }

    // clicks the shown button or toggle of this name (under that object when given)
    static void Click(string name, Component under = null)
    {
        // With a parent, only its active children are searched; otherwise the whole scene is
        // searched. The assert fails both when no button is found and when Host.Click refuses the
        // click, and one frame then lets the click take effect.
        Selectable s = (under != null ? under.GetComponentsInChildren<Selectable>(false) : Object.FindObjectsOfType<Selectable>())
            .FirstOrDefault(b => b.name == name && b.gameObject.activeInHierarchy);
        Assert.True(s != null && Host.Click(s), "no button " + name);
        Host.Frame();
    }

    static WaitMenu Popup()
    {
        // The cast throws if the open popup is not a WaitMenu; a null popup passes through as
        // null.
        return (WaitMenu)BaseMenu.activePopupMenu;
    }

    [Fact]
    public void PauseMenuResumesRestartsForMedalsWithoutLivesAndExitsToTheMap()
    {
        Play();
        PauseMenu pause = Menu<PauseMenu>();
        // 64 frames of 0.25 s give 16 s of game time, enough for the level to spend a life.
        Host.deltaTime = 0.25f;
        Host.Frames(64);
        Assert.True(GameLogic.lifeSpent);
        GameLogic.Pause();
        pause.Open();
        Click("Resume");
        Assert.False(GameLogic.isPause);
        Assert.False(pause.gameObject.activeSelf);

        // no lives left: the restart costs two medals for all lives
        while (Upgrade.GetLifes() > 0) Upgrade.SpendLife();
        Upgrade.AddMedals(2);
        pause.Open();
        Click("Restart");
        Assert.Equal(LocalizedTexts.values[(int)TEXT_ID.POPUP_RESTART_TEXT1].values[0], Popup().description.text);
        Click("Yes");
        Click("Yes");
        Assert.Equal(0, Upgrade.GetMedals());
        Assert.Equal(CONST.MAX_LIFE_COUNT, Upgrade.GetLifes());
        Assert.False(GameLogic.lifeSpent);
        Assert.False(pause.gameObject.activeSelf);

        try
        {
            pause.Open();
            Click("Exit");
            Click("Yes");
            Host.Frames(2);
            Assert.False(GameLogic.inGame);
            Assert.Equal("MapMenu", BaseMenu.activeMenu.name);
        }
        finally
        {
            // startMenuIndex is static, so it is set back to 0 even when an assert above fails,
            // and later tests see the default.
            MenuController.startMenuIndex = 0;
        }
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void ContinuePopupCountsDownAndContinuesForAMedal()
    {
        Play();
        Upgrade.AddMedals(1);
        AdditionalLifeMenu life = Menu<AdditionalLifeMenu>();
        life.Open();
        Host.Frames(30);
        Assert.InRange(life.timer.fillAmount, 0.05f, 0.15f);
        Click("Continue");
        Assert.Equal(0, Upgrade.GetMedals());
        Assert.False(life.gameObject.activeSelf);
        Assert.False(GameLogic.isEnd);
        Assert.Empty(Host.errors);
        // no level left behind for a test that starts with a bare Host.Reset (it skips OnDestroy, which takes the sacks out of Fertilizer.all)
        Host.LoadScene("interface");
    }

    [Fact]
    public void PowerupPackIsBoughtForCoinsAndRefusedWhenShort()
    {
        Load();
        BuyPowerupMenu menu = Menu<BuyPowerupMenu>();
        bool? bought = null;
        // The charge count is read before buying, so each purchase can be checked as a change of
        // exactly one.
        int charges = Upgrade.GetSpec(PowerupButton.FIRS_AID);
        // what the power-up button's missing handler would call
        menu.Show(PowerupButton.FIRS_AID, BaseMenu.activeMenu, result => bought = result);
        Assert.Equal(ShopDesc.list[14].price, menu.slots[0].price.text);
        Click("Buy", Find<Transform>("Slot0"));
        Assert.Equal(LocalizedTexts.GetValue(TEXT_ID.NOT_ENOUGH_CAPTION), Popup().caption.text);
        Click("No");
        Assert.False(bought);
        Assert.Equal(charges, Upgrade.GetSpec(PowerupButton.FIRS_AID));

        // The reset leaves the store empty, so adding exactly PRICE_SPEC[0] coins and buying once
        // must leave 0 coins.
        Upgrade.AddCoins(CONST.PRICE_SPEC[0]);
        menu.Show(PowerupButton.FIRS_AID, BaseMenu.activeMenu, result => bought = result);
        Click("Buy", Find<Transform>("Slot0"));
        Assert.True(bought);
        Assert.Equal(0, Upgrade.GetCoins());
        Assert.Equal(charges + 1, Upgrade.GetSpec(PowerupButton.FIRS_AID));
        Assert.Null(BaseMenu.activePopupMenu);
        Assert.Empty(Host.errors);
    }

    // J2, J4, J5 as the example starts it: a level opens when the previous one has points and its location is open; the briefing's Play starts it
    [Fact]
    public void MapRefusesLockedLevelsAndTheBriefingStartsTheLevel()
    {
        Game.Boot(prefs: () => { PlayerPrefs.SetInt("apvdz_points_0_0", 1); PlayerPrefs.SetInt("apvdz_points_0_29", 1); });
        Host.LoadScene("interface");
        Host.Frame();
        Click("Play");
        Assert.True(Find<LevelButtonNew>("Level2").back.interactable);
        Assert.False(Find<LevelButtonNew>("Level3").back.interactable);
        Assert.False(Find<LevelButtonNew>("Level31").back.interactable);
        Click("Level1");
        Click("Play", Menu<BriefingMenu>());
        Host.Frames(3);
        Assert.NotNull(Object.FindObjectOfType<GameLogic>());
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void MedalPurchaseForLivesComesBackUnpaid()
    {
        Load();
        while (Upgrade.GetLifes() > 0) Upgrade.SpendLife();
        Click("Play");
        Click("Level1");
        Click("Play", Menu<BriefingMenu>());
        Click("Yes");
        AMAlerts.Press(1);
        Assert.Equal(LocalizedTexts.GetValue(TEXT_ID.PROC_FAIL), Popup().caption.text);
        Assert.Equal(0, Upgrade.GetMedals());
        Click("Ok");
        Assert.Equal(0, Upgrade.GetLifes());
        Assert.Same(Menu<BriefingMenu>(), BaseMenu.activeMenu);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void HotDealShowsItsPriceAndTimeLeftInTheShopAndComesBackUnpaid()
    {
        // the deals are kept in memory: none left from other tests
        while (Discount.list.Length > 0) { Discount.StartNext(); Discount.Use(0); }
        // the last life runs out in play: the day's deal
        Play(() => { for (int i = 1; i < CONST.MAX_LIFE_COUNT; i++) Upgrade.SpendLife(); });
        Host.deltaTime = 0.25f;
        Host.Frames(64);
        Assert.Single(Discount.list);
        // Load resets the host and scenes, but the deal stays in the static Discount.list.
        Load();
        Discount.StartNext();
        try
        {
            Discount deal = Discount.list[0];
            Click("Shop");
            Assert.Equal("1", Menu<ShopMenu>().salesCount.text);
            Click("SalesTabToggle");
            Click("Sale3");
            HotDealMenu menu = Menu<HotDealMenu>();
            Assert.Same(menu, BaseMenu.activePopupMenu);
            Assert.Equal("-" + deal.value + "%", menu.discountValue.text);
            Assert.InRange(deal.value, 1, 99);
            // The expected price is picked by index: for a coin deal, 4 plus the first slot's
            // description; for any other deal, the deal type's number.
            Assert.Equal(Discount.prices[deal.type == Discount.TYPE.COINS ? 4 + deal.slots[0].description : (int)deal.type], menu.price.text);
            // The timer must read minutes:seconds, with minutes from 01 to 08.
            Assert.Matches(@"^0[1-8]:[0-5]\d$", menu.timer.text);
            Click("Buy", menu);
            Assert.Equal(LocalizedTexts.GetValue(TEXT_ID.PROC_FAIL), Popup().caption.text);
            Assert.Equal(0, Upgrade.GetCoins());
            Assert.Single(Discount.list);
        }
        finally
        {
            // The deal is used in finally, so later tests start with an empty list even when an
            // assert fails.
            Discount.Use(0);
        }
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void AchievementsTabShowsProgressAndPosts()
    {
        Load();
        APvDZ_Progress.IncParam(ACHIEVEMENT.TOMATO);
        for (int i = 0; i < 5; i++) APvDZ_Progress.IncParam(ACHIEVEMENT.INFANTRY_GRENADE);
        Click("Achievements");
        AchievementsTab tab = Menu<AchievementsMenu>().achievementsTab;
        Assert.True(tab.slots[(int)ACHIEVEMENT.TOMATO].icons[3].gameObject.activeSelf);
        AchievementsSlot half = tab.slots[(int)ACHIEVEMENT.INFANTRY_GRENADE];
        Assert.Equal(0.5f, half.icons[1].fillAmount, 3);
        Assert.False(half.icons[3].gameObject.activeSelf);
        Assert.False(half.toDisable[0].activeSelf);
        Assert.True(Host.Click(half.GetComponent<Button>()));
        Assert.True(half.toDisable[0].activeSelf);

        // the posts reach the social binding, which is not signed in: not recorded, still offered
        Assert.True(Host.Click(tab.slots[(int)ACHIEVEMENT.TOMATO].GetComponent<Button>()));
        System.IO.TextWriter err = System.Console.Error;
        System.IO.StringWriter log = new System.IO.StringWriter();
        // Console.Error is redirected to capture what the social binding writes, and it is
        // restored in finally even if a click fails.
        System.Console.SetError(log);
        try { Click("Facebook"); Click("Twitter"); }
        finally { System.Console.SetError(err); }
        Assert.Contains("FaceBookWallPost: not signed in", log.ToString());
        Assert.Contains("TwitterWallPost: not signed in", log.ToString());
        Assert.True(Find<Button>("Facebook").interactable && Find<Button>("Twitter").interactable);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void PauseMenuTogglesTheSound()
    {
        Load();
        // The static flag is set first, so the first click must turn the sound off and the second
        // turn it on again.
        SoundMusic.isOnSound = true;
        Menu<PauseMenu>().Open();
        Host.Frame();
        Click("Sound");
        Assert.False(SoundMusic.isOnSound);
        Assert.Equal(0f, AudioListener.volume);
        Click("Sound");
        Assert.True(SoundMusic.isOnSound);
        Assert.Equal(1, PlayerPrefs.GetInt("apvdz_sound"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void TextsFollowTheSystemLanguage()
    {
        try
        {
            Game.Boot(SystemLanguage.German);
            Host.LoadScene("interface");
            Host.Frame();
            // This reads the Text whose parent is named Play under the active MainMenu.
            string play = Find<Transform>("MainMenu").GetComponentsInChildren<Text>(false).First(t => t.transform.parent.name == "Play").text;
            Assert.Equal(LocalizedTexts.values[(int)TEXT_ID.PLAY].values[(int)LANGUAGE.GERMAN], play);
            Assert.NotEqual(LocalizedTexts.values[(int)TEXT_ID.PLAY].values[(int)LANGUAGE.ENGLISH], play);
        }
        finally
        {
            // Booting again with the default language runs even when an assert fails, so later
            // tests do not start in German.
            Game.Boot();
        }
    }

    [Fact]
    public void ExitMenuQuits()
    {
        Load();
        // Escape opens ExitMenu; No returns to CurrencyMenu, and a second Escape followed by Quit
        // must set Host.quit.
        Host.Key(KeyCode.Escape);
        Host.Frame();
        Assert.Same(Menu<ExitMenu>(), BaseMenu.activeMenu);
        Click("No");
        Assert.Same(Menu<CurrencyMenu>(), BaseMenu.activeMenu);
        Host.Key(KeyCode.Escape);
        Host.Frame();
        Click("Quit");
        Assert.True(Host.quit);
    }
}
