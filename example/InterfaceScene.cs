// The scene "interface" that PauseMenu loads: the uGUI screens (BaseMenu and its subclasses) under their MenuController, with the controls and fields the code reads and the buttons wired as the editor would.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the "interface" scene in code. Register hands Build to Host.scenes, and Build creates
/// every menu object and links each one to the menus it opens or returns to.
/// </summary>
public static class InterfaceScene
{
    /// <summary>
    /// This is the parent of every object made by Menu&lt;T&gt;. Build sets it before the first
    /// Menu call, so a menu built earlier would get a stale or null parent.
    /// </summary>
    static Transform _canvas;

    public static void Register()
    {
        // Build runs only when this scene is built through the "interface" entry, not when
        // Register is called.
        Host.scenes["interface"] = Build;
    }

    /// <summary>
    /// The order of steps matters. The controller and canvas come first. The shared pop-ups come
    /// next, because later screens store references to wait, health, success and loading. The main
    /// menu's buttons come last, because they bind the Open methods of menus that must already
    /// exist.
    /// </summary>
    static void Build()
    {
        // The AudioSource is put on the controller's own object so that clickSource can be read
        // from it on the next line.
        MenuController controller = Ui.Go("MenuController", null, typeof(AudioSource), typeof(MenuController)).GetComponent<MenuController>();
        controller.clickSource = controller.GetComponent<AudioSource>();
        // The canvas has no parent. It is stored in _canvas here, before any Menu<T> call, because
        // Menu<T> parents each menu to it.
        _canvas = Ui.Go("Canvas", null).transform;

        // the pop-ups the other screens share
        WaitMenu wait = Wait<WaitMenu>("WaitMenu");
        // HealthMenu is built like any other WaitMenu, and the HealthBar is added as its child.
        WaitMenu health = Wait<WaitMenu>("HealthMenu");
        HealthBar bar = Ui.Go("HealthBar", health.transform, typeof(HealthBar)).GetComponent<HealthBar>();
        // There is one heart image per CONST.MAX_LIFE_COUNT, named Heart0 upward. With a count of
        // 5 they would be Heart0 to Heart4.
        bar.hearts = Many(CONST.MAX_LIFE_COUNT, i => Img("Heart" + i, bar.transform));
        bar.timer = Label("Timer", bar.transform);
        // The chained assignment gives all three fields the same empty array instance.
        bar.noLifes = bar.isLifes = bar.showTimers = new GameObject[0];
        SuccessMenu success = Wait<SuccessMenu>("SuccessMenu");
        success.coinsIcon = Img("Icon", success.transform);
        success.plantIcons = Many(3, i => Img("Plant" + i, success.transform));
        // These are blank sprites, and only the length of each array is set here. For example,
        // Sprites(6) gives six distinct new Sprite objects.
        success.powerupsSprites = Sprites(6);
        success.coinsSprites = Sprites(4);
        success.medalsSprites = Sprites(3);
        // Both fields receive one shared array, so an element written through one field is seen
        // through the other.
        success.backPlantIconSprites = success.frontPlantIconSprites = Sprites(3);
        success.plantIconSprites = Sprites(9);
        BaseMenu loading = Menu<BaseMenu>("LoadingMenu");
        // A Label with a text id gets LocalizedUIText, so the caption follows the language and
        // does not use a fixed string.
        Label("Caption", loading.transform, TEXT_ID.LOADING);

        CurrencyMenu main = Menu<CurrencyMenu>("MainMenu");
        main.coinsCount = Label("Coins", main.transform);
        main.medalsCount = Label("Medals", main.transform);
        // exit takes main as its back menu, and the next line makes exit main's back menu. The
        // backMenu links of these two point at each other.
        ExitMenu exit = Menu<ExitMenu>("ExitMenu", false, main);
        main.backMenu = exit;
        Label("Caption", exit.transform, TEXT_ID.EXIT_CAPTION);
        Label("Text", exit.transform, TEXT_ID.EXIT_TEXT);
        // Quit calls exit.Quit, while No only goes back through ClickBackButton.
        Button("Quit", exit.transform, TEXT_ID.DONE, exit.Quit);
        Button("No", exit.transform, TEXT_ID.CANCEL, exit.ClickBackButton);

        // hotDeal must exist before Shop is called, because the shop's sales slots bind
        // hotDeal.Show and hotDeal.Open.
        BuyPowerupMenu buyPowerup = BuyPowerup(wait, success);
        HotDealMenu hotDeal = HotDeal(wait, success);
        ShopMenu shop = Shop(main, hotDeal);
        // Map hands back the briefing through an out parameter, so both it and the map can be
        // placed in the menus array.
        BaseMenu map = Map(main, wait, health, loading, out BriefingMenu briefing);
        AchievementsMenu achievements = Achievements(main);
        PauseMenu pause = Pause(wait, health, shop, loading);
        // The extra-life screen is a popup with no back menu. Its Continue button calls
        // life.Continue.
        AdditionalLifeMenu life = Menu<AdditionalLifeMenu>("AdditionalLifeMenu", true);
        life.waitMenu = wait;
        life.timer = Img("Timer", life.transform);
        Label("Caption", life.transform, TEXT_ID.SAVE_ME);
        Button("Continue", life.transform, TEXT_ID.BUY_BUTTON, life.Continue);

        // These buttons are added only now because each binds an Open method of a menu built
        // above.
        Button("Play", main.transform, TEXT_ID.PLAY, map.Open);
        Button("Shop", main.transform, TEXT_ID.SHOP, shop.Open);
        Button("Achievements", main.transform, TEXT_ID.ACHIEVEMENTS, achievements.Open);

        // PauseMenu opens [0] after the intro level, else [2]
        controller.menus = new BaseMenu[] { main, shop, map, briefing, achievements, exit, pause, life, hotDeal, buyPowerup, wait, health, success, loading };
    }

    // the level map: a button for each level (the level itself: its briefing, refused while locked), and the briefing with Play
    static BaseMenu Map(BaseMenu main, WaitMenu wait, WaitMenu health, BaseMenu loading, out BriefingMenu briefing)
    {
        // The map goes back to main and the briefing goes back to the map, which gives a chain
        // main, map, briefing.
        MapMenu map = Menu<MapMenu>("MapMenu", false, main);
        // The chained assignment fills the out parameter and a local at once. The local is needed
        // because a lambda cannot capture an out parameter, and the loop's click handlers capture
        // menu.
        BriefingMenu menu = briefing = Menu<BriefingMenu>("BriefingMenu", false, map);
        menu.caption = Label("Caption", menu.transform);
        menu.missionCaption = Label("MissionCaption", menu.transform);
        menu.missionDescription = Label("MissionDescription", menu.transform);
        // The mission icon uses a RawImage, unlike the plain Image that Img creates.
        menu.missionIcon = Ui.Go("MissionIcon", menu.transform, typeof(RawImage)).GetComponent<RawImage>();
        menu.missionLecturers = Many(6, i => Ui.Go("Lecturer" + i, menu.transform));
        menu.loadingMenu = loading;
        menu.healthMenu = health;
        menu.waitMenu = wait;
        Button("Play", menu.transform, TEXT_ID.PLAY, menu.Play);
        Button("Back", menu.transform, TEXT_ID.CANCEL, menu.ClickBackButton);
        // One level button is made per entry of AllBriefing.list, so the array length always
        // matches that list.
        map.levels = new LevelButtonNew[AllBriefing.list.Length];
        for (int i = 0; i < AllBriefing.list.Length; i++)
        {
            // A for loop shares one i across all passes. Without this per-pass copy, every Setup
            // lambda would see the final value of i.
            int index = i;
            // Object names are 1-based (Level1, Level2 and so on) while the index is 0-based. The
            // button named Level1 has index 0.
            LevelButtonNew level = map.levels[i] = Ui.Go("Level" + (i + 1), map.transform, typeof(LevelButtonNew)).GetComponent<LevelButtonNew>();
            level.index = i;
            // The null name turns the level object itself into the button. Its listeners are added
            // in this order: Setup(index), then OpenWithBack(map).
            level.back = Button(null, level.transform, TEXT_ID.NO, () => menu.Setup(index), () => menu.OpenWithBack(map));
            // Each star is an Image named Star, placed under its own holder object Star0, Star1 or
            // Star2.
            level.stars = Many(3, k => Img("Star", Ui.Go("Star" + k, level.transform).transform));
            // TEXT_ID.NO means no localization is added, so the fixed number stays. The third
            // level shows "3".
            level.number = Label("Number", level.transform, TEXT_ID.NO, (i + 1).ToString());
        }
        Button("Back", map.transform, TEXT_ID.CANCEL, map.ClickBackButton);
        return map;
    }

    // the shop: tabs switched by toggles, the sales tab's badge, hot deals opened from the sales tab (the game has no buy handler for the slots)
    static ShopMenu Shop(BaseMenu main, HotDealMenu hotDeal)
    {
        ShopMenu shop = Menu<ShopMenu>("ShopMenu", false, main);
        // Tab fills this array by index, so the six Tab calls below must use indices 0 to 5.
        Toggle[] toggles = new Toggle[6];
        // Tab makes a tab and its toggle. Only tab 0 starts active, with its toggle on.
        GameObject Tab(int t, string name, params Type[] comps)
        {
            GameObject tab = Ui.Go(name, shop.transform, comps);
            tab.SetActive(t == 0);
            // The ToggleOnlyLeft component is read back as a Toggle and stored at its tab's index.
            Toggle toggle = toggles[t] = Ui.Go(name + "Toggle", shop.transform, typeof(ToggleOnlyLeft)).GetComponent<Toggle>();
            // isOn is set before the listener is added, so this starting value does not fire the
            // listener.
            toggle.isOn = t == 0;
            // one tab at a time, as their ToggleGroup keeps it
            toggle.onValueChanged.AddListener(on => { tab.SetActive(on); if (on) foreach (Toggle other in toggles) if (other != toggle) other.isOn = false; });
            return tab;
        }

        ShopPlantsTab plants = Tab(0, "PlantsTab", typeof(ShopPlantsTab)).GetComponent<ShopPlantsTab>();
        // There are nine plant slots, each with three description labels. Each slot's index is its
        // position.
        plants.slots = Many(9, i => ShopSlot<ShopPlantsSlot>("Plant" + i, plants.transform, i, 3));
        plants.backSprites = plants.foldoutSprites = Sprites(2);
        plants.backIconSprites = plants.frontIconSprites = Sprites(3);
        plants.content = Rect("Content", plants.transform);

        ShopPowerupsTab powerups = Tab(1, "PowerupsTab", typeof(ShopPowerupsTab)).GetComponent<ShopPowerupsTab>();
        powerups.slots = Many(7, i => ShopSlot<ShopPowerupsSlot>("Powerup" + i, powerups.transform, i, 2));
        powerups.backSprites = powerups.foldoutSprites = Sprites(2);
        powerups.content = Rect("Content", powerups.transform);

        // The sales tab is also kept in shop.shopSalesTab.
        ShopSalesTab sales = shop.shopSalesTab = Tab(2, "SalesTab", typeof(ShopSalesTab)).GetComponent<ShopSalesTab>();
        // Slots 0 to 2 are power-up slots and slots 3 and 4 are plant slots. For example, i = 4
        // makes the ShopPlantsSlot Sale4.
        sales.slots = Many(5, i => i < 3 ? ShopSlot<ShopPowerupsSlot>("Sale" + i, sales.transform, i, 3) : ShopSlot<ShopPlantsSlot>("Sale" + i, sales.transform, i, 3));
        // Only the last two sales slots open hot deals. Slot 3 shows deal 0 and slot 4 shows deal
        // 1.
        for (int k = 0; k < 2; k++)
        {
            // The loop counter is copied for the same reason as in the level loop, so each lambda
            // keeps its own deal number.
            int deal = k;
            // ShopSlot already made the slot object its own button. These listeners are added
            // after Foldout, so a click runs Foldout, then Show(deal), then Open.
            Button button = sales.slots[3 + k].GetComponent<Button>();
            button.onClick.AddListener(() => hotDeal.Show(deal));
            button.onClick.AddListener(hotDeal.Open);
        }
        sales.backSprites = sales.foldoutSprites = Sprites(2);
        sales.coinsSprites = Sprites(4);
        // Five fields share one array of three sprites.
        sales.powerupsSprites = sales.backPlantIconSprites = sales.frontPlantIconSprites = sales.backIconSprites = sales.frontIconSprites = Sprites(3);
        sales.plantIconSprites = Sprites(7);
        sales.content = Rect("Content", sales.transform);
        // The badge sits on the sales toggle, toggles[2]. This works only because Tab(2, ...) has
        // already filled that entry.
        shop.salesCount = Label("Count", Ui.Go("Badge", toggles[2].transform).transform);

        ShopCoinsTab coins = Tab(3, "CoinsTab", typeof(ShopCoinsTab)).GetComponent<ShopCoinsTab>();
        // The coins tab's start is set to SHOP_ITEM.COINS_10.
        coins.startIndex = SHOP_ITEM.COINS_10;
        // Each coin slot has a single description label.
        coins.slots = Many(6, i => CoinsSlot("Coins" + i, coins.transform));
        coins.content = Rect("Content", coins.transform);
        // The free-coins and medals tabs get slots but no content rect.
        ShopFreeCoinsTab free = Tab(4, "FreeCoinsTab", typeof(ShopFreeCoinsTab)).GetComponent<ShopFreeCoinsTab>();
        free.slots = Many(3, i => CoinsSlot("Free" + i, free.transform));
        ShopMedalsTab medals = Tab(5, "MedalsTab", typeof(ShopMedalsTab)).GetComponent<ShopMedalsTab>();
        medals.slots = Many(3, i => CoinsSlot("Medals" + i, medals.transform));
        Button("Back", shop.transform, TEXT_ID.CANCEL, shop.ClickBackButton);
        return shop;
    }

    // a shop slot: its button folds it out to show the rest
    static T ShopSlot<T>(string name, Transform parent, int index, int descriptions) where T : ShopPowerupsSlot
    {
        // The caption, description and price parts come from CoinsSlot. The lines below add what
        // only folding slots have.
        T slot = CoinsSlot<T>(name, parent, descriptions);
        // With a null name the slot object itself becomes the button, so a click anywhere on it
        // calls Foldout.
        Button(null, slot.transform, TEXT_ID.NO, slot.Foldout);
        slot.index = index;
        slot.back = Img("Back", slot.transform);
        slot.foldout = Img("Foldout", slot.transform);
        // toDisable holds a single object, More.
        slot.toDisable = new[] { Ui.Go("More", slot.transform) };
        // Only plant slots get the eight icons and the sold-out image.
        if (slot is ShopPlantsSlot plant)
        {
            plant.icons = Many(8, i => Img("Icon" + i, slot.transform));
            plant.soldOut = Img("SoldOut", slot.transform);
        }
        return slot;
    }

    static ShopCoinsSlot CoinsSlot(string name, Transform parent)
    {
        // A plain coin slot always gets exactly one description label.
        return CoinsSlot<ShopCoinsSlot>(name, parent, 1);
    }

    static T CoinsSlot<T>(string name, Transform parent, int descriptions) where T : ShopCoinsSlot
    {
        // The RectTransform is added explicitly, together with the slot component.
        T slot = Ui.Go(name, parent, typeof(RectTransform), typeof(T)).GetComponent<T>();
        slot.caption = Label("Caption", slot.transform);
        // The descriptions argument sets the number of labels. For example, 3 gives Description0
        // to Description2.
        slot.description = Many(descriptions, i => Label("Description" + i, slot.transform));
        slot.price = Label("Price", slot.transform);
        return slot;
    }

    // buy one or three of a power-up for coins (opened by Show, which nothing in the game calls)
    static BuyPowerupMenu BuyPowerup(WaitMenu wait, SuccessMenu success)
    {
        // The buy screen is a popup. It gets the shared wait and success pop-ups.
        BuyPowerupMenu menu = Menu<BuyPowerupMenu>("BuyPowerupMenu", true);
        menu.waitMenu = wait;
        menu.successMenu = success;
        menu.coinsCount = Label("Coins", menu.transform);
        menu.powerupSprites = Sprites(6);
        // Each lambda captures Many's own parameter i, which differs on each call, so Slot0 calls
        // Buy(0) and Slot1 calls Buy(1) with no copy needed.
        menu.slots = Many(2, i =>
        {
            Transform slot = Ui.Go("Slot" + i, menu.transform).transform;
            Button("Buy", slot, TEXT_ID.BUY_BUTTON, () => menu.Buy(i));
            // The slot's four parts are gathered into one BuyPowerupMenu.Slot value, and no
            // component is made for it.
            return new BuyPowerupMenu.Slot { icon = Img("Icon", slot), caption = Label("Caption", slot), description = Label("Description", slot), price = Label("Price", slot) };
        });
        Button("Back", menu.transform, TEXT_ID.CANCEL, menu.ClickBackButton);
        return menu;
    }

    // a hot deal: what it holds, its price, discount and time left
    static HotDealMenu HotDeal(WaitMenu wait, SuccessMenu success)
    {
        HotDealMenu menu = Menu<HotDealMenu>("HotDealMenu", true);
        menu.waitMenu = wait;
        menu.successMenu = success;
        // The window is the parent of the five slots below, while price, timer, caption, discount
        // and banner sit directly on the menu.
        menu.window = Rect("Window", menu.transform);
        menu.price = Label("Price", menu.transform);
        menu.timer = Label("Timer", menu.transform);
        menu.caption = Label("Caption", menu.transform);
        menu.discountValue = Label("Discount", menu.transform);
        menu.banner = Img("Banner", menu.transform);
        // The power-up and plant-icon sprite fields share one array of three.
        menu.powerupsSprites = menu.backPlantIconSprites = menu.frontPlantIconSprites = Sprites(3);
        menu.coinsSprites = Sprites(4);
        menu.plantIconSprites = Sprites(7);
        menu.bannerSprites = Sprites(5);
        menu.slots = Many(5, i =>
        {
            Transform slot = Ui.Go("Slot" + i, menu.window).transform;
            // Each slot records its own GameObject together with three plant icons, one icon and a
            // description.
            return new HotDealMenu.Slot { gameObject = slot.gameObject, plantIcons = Many(3, k => Img("Plant" + k, slot)), coinOrPowerupIcon = Img("Icon", slot), description = Label("Description", slot) };
        });
        Button("Buy", menu.transform, TEXT_ID.BUY_BUTTON, menu.Buy);
        Button("Back", menu.transform, TEXT_ID.CANCEL, menu.ClickBackButton);
        return menu;
    }

    // the achievements with their progress and posts, the platform's overlays, the hidden ads counters
    static AchievementsMenu Achievements(BaseMenu main)
    {
        AchievementsMenu menu = Menu<AchievementsMenu>("AchievementsMenu", false, main);
        // The achievements tab is also stored on the menu as achievementsTab.
        AchievementsTab tab = menu.achievementsTab = Ui.Go("AchievementsTab", menu.transform, typeof(AchievementsTab)).GetComponent<AchievementsTab>();
        tab.content = Rect("Content", tab.transform);
        tab.foldoutSprites = Sprites(2);
        // The number of slots is the numeric value of ACHIEVEMENT.ALL. Each slot's index is its
        // position.
        tab.slots = Many((int)ACHIEVEMENT.ALL, i =>
        {
            AchievementsSlot slot = Ui.Go("Achievement" + i, tab.transform, typeof(RectTransform), typeof(AchievementsSlot)).GetComponent<AchievementsSlot>();
            Button(null, slot.transform, TEXT_ID.NO, slot.Foldout);
            slot.index = i;
            slot.caption = Label("Caption", slot.transform);
            slot.description = Many(2, k => Label("Description" + k, slot.transform));
            slot.foldout = Img("Foldout", slot.transform);
            slot.icons = Many(4, k => Img("Icon" + k, slot.transform));
            // Post creates a holder object with a Posted child. It makes the holder itself a
            // button that calls post, and returns the holder.
            GameObject Post(string name, Action post) { GameObject b = Ui.Go(name, slot.transform); Ui.Go("Posted", b.transform); return Button(null, b.transform, TEXT_ID.NO, post).gameObject; }
            // toDisable holds four objects: More0, More1, and the Facebook and Twitter post
            // buttons. Both post buttons pass this slot's i.
            slot.toDisable = new[] { Ui.Go("More0", slot.transform), Ui.Go("More1", slot.transform), Post("Facebook", () => menu.PostFacebook(i)), Post("Twitter", () => menu.PostTwitter(i)) };
            return slot;
        });
        // There are two social buttons, one opening the achievements overlay and one opening the
        // leaderboards.
        menu.socialButtons = new[] { Button("Overlay", menu.transform, TEXT_ID.ACHIEVEMENTS, menu.OpenAchievements).gameObject, Button("Leaderboards", menu.transform, TEXT_ID.HIGH_SCORES, menu.OpenLeaderboards).gameObject };
        menu.adsButtons = Many(3, i =>
        {
            // Button 0 calls the no-argument ShowAds. Buttons 1 and 2 call ShowAds(0) and
            // ShowAds(1).
            ButtonOnlyLeft b = i == 0 ? Button("Ads", menu.transform, TEXT_ID.NO, menu.ShowAds) : Button("Ads" + i, menu.transform, TEXT_ID.NO, () => menu.ShowAds(i - 1));
            // Child 0 is the label that Button just created. It has no text id, so this fixed text
            // is not replaced by localization.
            if (i > 0) b.transform.GetChild(0).GetComponent<Text>().text = "Ads\n000";
            return b.gameObject;
        });
        Button("Back", menu.transform, TEXT_ID.CANCEL, menu.ClickBackButton);
        return menu;
    }

    // the in-level pause: resume, restart and quit to the map (each asked again), the shop with its badge, the sound
    static PauseMenu Pause(WaitMenu wait, WaitMenu health, ShopMenu shop, BaseMenu loading)
    {
        // The pause menu is neither a popup nor given a back menu.
        PauseMenu pause = Menu<PauseMenu>("PauseMenu");
        pause.waitMenu = wait;
        pause.healthMenu = health;
        // The restart and exit question gets its own WaitMenu here, separate from the shared wait
        // pop-up.
        pause.restartExitMenu = Wait<WaitMenu>("RestartExitMenu");
        pause.shopMenu = shop;
        pause.loadingMenu = loading;
        pause.mission = Label("Mission", pause.transform);
        pause.toggleSoundButton = Ui.Go("Sound", pause.transform, typeof(ToggleOnlyLeft)).GetComponent<Toggle>();
        // ToggleSound receives the toggle's new on or off value each time it changes.
        pause.toggleSoundButton.onValueChanged.AddListener(pause.ToggleSound);
        Label("Caption", pause.transform, TEXT_ID.PAUSE);
        Button("Resume", pause.transform, TEXT_ID.PLAY, pause.Resume);
        Button("Restart", pause.transform, TEXT_ID.POPUP_RESTART_HEADER, pause.Restart);
        // The calls nest: the Shop button is created first, a Badge is put under it, and a Count
        // label is put under the badge. That label becomes shopCount.
        pause.shopCount = Label("Count", Ui.Go("Badge", Button("Shop", pause.transform, TEXT_ID.SHOP, pause.OpenShop).transform).transform);
        // The exit button calls OpenLevelSelect.
        Button("Exit", pause.transform, TEXT_ID.POPUP_EXIT2MAIN_HEADER, pause.OpenLevelSelect);
        return pause;
    }

    // a question or notice: OK, or Yes and No
    static T Wait<T>(string name) where T : WaitMenu
    {
        // Every question pop-up is a popup menu with caption, description and a camoline image.
        T menu = Menu<T>(name, true);
        menu.caption = Label("Caption", menu.transform);
        menu.description = Label("Description", menu.transform);
        menu.camoline = Img("Camoline", menu.transform);
        // Ok and Yes both call Confirm.
        menu.okButton = Button("Ok", menu.transform, TEXT_ID.DONE, menu.Confirm);
        // noButton[0] is the YesNo holder that gets the Yes and No buttons. noButton[1], NoChoice,
        // is left empty.
        menu.noButton = new[] { Ui.Go("YesNo", menu.transform), Ui.Go("NoChoice", menu.transform) };
        Button("Yes", menu.noButton[0].transform, TEXT_ID.DONE, menu.Confirm);
        Button("No", menu.noButton[0].transform, TEXT_ID.CANCEL, menu.ClickBackButton);
        return menu;
    }

    /// <summary>
    /// The menu is parented to _canvas, so Build must set _canvas first. back may be null, as it is
    /// for popups.
    /// </summary>
    static T Menu<T>(string name, bool popup = false, BaseMenu back = null) where T : BaseMenu
    {
        T menu = Ui.Go(name, _canvas, typeof(T)).GetComponent<T>();
        menu.popup = popup;
        menu.backMenu = back;
        // popupScale is set to an empty array, so it is never null.
        menu.popupScale = new Transform[0];
        // Each menu starts inactive.
        menu.gameObject.SetActive(false);
        return menu;
    }

    // a button (the name null: the parent object itself is the button) with its label, its clicks calling these
    static ButtonOnlyLeft Button(string name, Transform parent, TEXT_ID label, params Action[] onClick)
    {
        // With a null name the parent becomes the button and no label is added, so the label
        // argument is then unused.
        GameObject go = name == null ? parent.gameObject : Ui.Go(name, parent);
        ButtonOnlyLeft button = go.AddComponent<ButtonOnlyLeft>();
        // Listeners are added in argument order, matching how Map passes Setup before
        // OpenWithBack.
        foreach (Action a in onClick) button.onClick.AddListener(a);
        if (name != null) Label("Label", go.transform, label);
        return button;
    }

    // a text; with a text id it follows the language (LocalizedUIText)
    static Text Label(string name, Transform parent, TEXT_ID id = TEXT_ID.NO, string text = "")
    {
        // text defaults to the empty string, and callers such as the level numbers pass fixed
        // text.
        GameObject go = Ui.Go(name, parent, typeof(Text));
        go.GetComponent<Text>().text = text;
        // LocalizedUIText is added only for a real text id. TEXT_ID.NO keeps the text set above.
        if (id != TEXT_ID.NO) go.AddComponent<LocalizedUIText>().textId = id;
        return go.GetComponent<Text>();
    }

    static Image Img(string name, Transform parent)
    {
        return Ui.Go(name, parent, typeof(Image)).GetComponent<Image>();
    }

    static RectTransform Rect(string name, Transform parent)
    {
        return Ui.Go(name, parent, typeof(RectTransform)).GetComponent<RectTransform>();
    }

    static Sprite[] Sprites(int count)
    {
        // Each entry is a separate new Sprite.
        return Many(count, i => new Sprite());
    }

    static T[] Many<T>(int count, Func<int, T> make)
    {
        // ToArray runs make at once, for indices 0 to count-1, so every object is created during
        // this call. A count of 0 gives an empty array.
        return Enumerable.Range(0, count).Select(make).ToArray();
    }
}
