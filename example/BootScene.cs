// The boot scene "00_boot": the camera with InputManager, its RetinaResource and the IF interface with a menu for every IF_MENU_ID (the main menu, map, briefing, shops and popups here; the in-game contents in GameMenus).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Static builder for the boot scene's objects. Build is the only public entry, and the fields
/// below carry state from one build step to the next. A second call to Build would make a new
/// camera and interface and replace every field, so the earlier objects would no longer be
/// reachable from here.
/// </summary>
public static class BootScene
{
    // menu ids that only the scenes give meaning to: the achievements list and the "not enough stars" popup of the map
    public const IF_MENU_ID ACHIEVEMENTS = (IF_MENU_ID)110;
    public const IF_MENU_ID UNLOCK = (IF_MENU_ID)111;

    /// <summary>
    /// The interface component under the camera. Every step after Build's setup writes the
    /// references it creates into it.
    /// </summary>
    static InterfaceAPvDZ _iface;
    /// <summary>
    /// One menu per id, filled in Build before any builder runs. It is then handed to
    /// GameMenus.Build, which adds its own ids to the same dictionary.
    /// </summary>
    static Dictionary<IF_MENU_ID, IF_Menu> _menus;
    /// <summary>
    /// Filled by each MainMenu call, one icon per call, so six entries. It is copied into the
    /// interface only after all builders have run.
    /// </summary>
    static List<IF_ImageMulti1x1> _soundIcons;
    /// <summary>
    /// Filled by Shop in call order, so index k here is containerShop[k] on the interface.
    /// </summary>
    static List<IF_ContainerShop> _shops;
    /// <summary>
    /// Filled alongside _shops by the same Shop call, so shopBack[k] is the back button of
    /// containerShop[k].
    /// </summary>
    static List<IF_ButtonColor1x1> _shopBack;

    /// <summary>
    /// The order of the steps below matters. The menus must exist before any builder looks them up
    /// through M. The lists must be filled before they are copied into arrays. Briefing and Shops
    /// must run before GameMenus.Build, because it appends to iface.levelNumber and writes
    /// iface.specHint entries 0 to 3.
    /// </summary>
    public static void Build()
    {
        // One object carries the camera, the audio listener, the retina resource and the input
        // manager, so the GetComponent calls below all read from cam.
        GameObject cam = Ui.Go("Main Camera", null, typeof(Camera), typeof(AudioListener), typeof(CameraDebug), typeof(RetinaResource), typeof(InputManager));
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        cam.GetComponent<Camera>().orthographic = true;

        RetinaResource retina = cam.GetComponent<RetinaResource>();
        // Eight atlas slots. Slot i gets its own material and the texture names "atlas_i" and
        // "atlas_i_hd". For example, slot 2 gets "atlas_2" and "atlas_2_hd".
        retina.list = new RetinaResourceItem[8];
        for (int i = 0; i < retina.list.Length; i++)
            retina.list[i] = new RetinaResourceItem { mat = Ui.Mat(), textureNames = new[] { "atlas_" + i, "atlas_" + i + "_hd" } };
        // Two font materials against three font texture names.
        retina.fontMaterials = new[] { Ui.Mat(), Ui.Mat() };
        retina.fontTextureNames = new[] { "font", "font_hd", "font_asia" };
        // The shared atlas and font materials are set here, before any element below is built.
        Ui.atlas = retina.list[0].mat;
        Ui.font = retina.fontMaterials[0];

        GameObject ifaceGo = Ui.Go("Interface", cam.transform, typeof(AudioSource), typeof(InterfaceAPvDZ));
        // The camera sits at z -10 with no rotation set, so a local z of 5 puts the interface at
        // world z -5, in front of the camera.
        ifaceGo.transform.localPosition = new Vector3(0, 0, 5);
        _iface = ifaceGo.GetComponent<InterfaceAPvDZ>();
        _iface.clickSource = ifaceGo.GetComponent<AudioSource>();
        _iface.clickSound = new[] { new AudioClip(), new AudioClip() };
        InputManager input = cam.GetComponent<InputManager>();
        input.retinaResource = retina;
        input._interface = _iface;

        _menus = new Dictionary<IF_MENU_ID, IF_Menu>();
        // Enum.GetValues lists every defined enum value. If two names share a value, that value
        // comes up twice, and the ContainsKey check makes only one menu for it. NONE gets no menu.
        foreach (IF_MENU_ID id in Enum.GetValues(typeof(IF_MENU_ID)))
            if (id != IF_MENU_ID.NONE && !_menus.ContainsKey(id)) _menus[id] = Ui.Menu(id, ifaceGo.transform);
        // These ids are plain casts. They are assigned after the loop so their entries exist
        // whether or not the enum defines these values. If it does define them, the loop's menu is
        // replaced by a second Ui.Menu call.
        _menus[ACHIEVEMENTS] = Ui.Menu(ACHIEVEMENTS, ifaceGo.transform);
        _menus[UNLOCK] = Ui.Menu(UNLOCK, ifaceGo.transform);
        _soundIcons = new List<IF_ImageMulti1x1>();
        _shops = new List<IF_ContainerShop>();
        _shopBack = new List<IF_ButtonColor1x1>();

        // the main menu: the first one opened (MENU_GAME) and the names other screens return to
        MainMenu(IF_MENU_ID.MENU_GAME);
        // Each of these ids gets a full copy of the main menu's buttons and its own sound icon.
        foreach (IF_MENU_ID id in new[] { IF_MENU_ID.MAIN, IF_MENU_ID.MENU_MAIN, IF_MENU_ID.MainMenu, IF_MENU_ID.SCREEN_MAIN_MENU, IF_MENU_ID._AD }) MainMenu(id);
        // All four map menus get the same map layout. Only the LEVELS map's container is stored on
        // the interface; the other three return values are dropped.
        _iface.locationsContainer = Map(IF_MENU_ID.LEVELS);
        Map(IF_MENU_ID.LEVEL_LOCATION);
        Map(IF_MENU_ID.SCREEN_LEVELS);
        Map(IF_MENU_ID.WOOD);
        Briefing(cam.transform);
        Unlock();
        Achievements();
        Shops();
        LivesShop();
        Purchase();
        Popups();
        Discount();
        // ToArray takes a snapshot of each list. Any element added to the lists after these lines
        // would not reach the interface.
        _iface.soundIcon = _soundIcons.ToArray();
        _iface.containerShop = _shops.ToArray();
        _iface.shopBack = _shopBack.ToArray();
        // An empty array, not null, so the interface holds no in-game back buttons from here.
        _iface.gameBack = new IF_ButtonColor1x1[0];
        // Must come last: the in-game builders append to the levelNumber array set in Briefing and
        // fill specHint slots 0 to 3 of the array made in Shops.
        GameMenus.Build(_iface, _menus);
    }

    /// <summary>
    /// Looks up a menu's transform. The dictionary indexer throws KeyNotFoundException for an id
    /// that Build never added.
    /// </summary>
    static Transform M(IF_MENU_ID id)
    {
        return _menus[id].transform;
    }

    /// <summary>
    /// Runs once per main menu id, so every one of those menus has identical buttons. Only
    /// SCREEN_MAIN_MENU gets the extra map button at the end.
    /// </summary>
    static void MainMenu(IF_MENU_ID id)
    {
        Transform m = M(id);
        Ui.Button("Play", m, 0, 0, 260, 80, IF_ACTION.CLICK_DEBUG, 0, label: TEXT_ID.PLAY);
        Ui.Button("Shop", m, 0, 100, 260, 70, IF_ACTION.GO_TO_SHOP, 0, IF_MENU_ID.SHOP_COIN, label: TEXT_ID.SHOP);
        Ui.Button("Achievements", m, 0, 190, 260, 70, IF_ACTION.CLICK_DEBUG, 1, ACHIEVEMENTS, label: TEXT_ID.ACHIEVEMENTS);
        Ui.Button("Promo", m, 300, 190, 200, 70, IF_ACTION.EARN_COINS, 0, text: "Promo");
        // The icon is a child of the sound button, and it is also kept in _soundIcons so the
        // interface can reach it.
        _soundIcons.Add(Ui.Multi("Icon", Ui.Button("Sound", m, -440, 250, 80, 80, IF_ACTION.SOUND).transform, 0, 0, 60, 60));
        Ui.Button("Exit", m, 440, -250, 80, 80, IF_ACTION.CLICK_EXIT, esc: true, text: "X");
        Ui.Button("DebugMoney", m, -400, -250, 160, 60, (IF_ACTION)IF_Action.DEBUG_MONEY, text: "+1000");
        Ui.Button("DebugReset", m, -220, -250, 160, 60, IF_ACTION.RESET, text: "Reset");
        // Full game and Restore share the same action and differ only in the value: the cast
        // ONCEUPGRADE member for Full game, 6 for Restore.
        Ui.Button("FullGame", m, -300, 100, 200, 70, (IF_ACTION)IF_Action.CLICK_REMOVE_ADS, (int)APvDZ_Progress.ONCEUPGRADE.BUY_GAME_LITE_IN_MENU, text: "Full game");
        Ui.Button("Restore", m, -300, 190, 200, 70, (IF_ACTION)IF_Action.CLICK_REMOVE_ADS, 6, text: "Restore");
        Ui.Button("GameServices", m, 300, 100, 200, 70, IF_ACTION.PLAY_GAMESERVICES, 0, text: "Play Games");
        // the full game's failure returns here from a level too (ShopLogic.BuyCallback): the way out of the level
        if (id == IF_MENU_ID.SCREEN_MAIN_MENU) Ui.Button("ToMap", m, 380, 250, 160, 70, IF_ACTION.MIX_LEVEL_TO_MENU, 0, IF_MENU_ID.MENU_GAME, text: "Map");
    }

    // the world map: a scroll container moving the four locations of thirty level buttons each
    static LocationsContainer Map(IF_MENU_ID id)
    {
        Transform m = M(id);
        Ui.Button("Back", m, -440, -250, 100, 80, IF_ACTION.NONE, 0, IF_MENU_ID.MENU_GAME, esc: true, text: "<");
        Ui.Button("Shop", m, 440, -250, 120, 80, IF_ACTION.GO_TO_SHOP, 1, IF_MENU_ID.SHOP_COIN, label: TEXT_ID.SHOP);
        Ui.Button("Connect", m, 440, 250, 120, 80, IF_ACTION.UPLOAD_SCORES, 0, label: TEXT_ID.CONNECT);
        // The scroll element has zero size. The 1024 by 1024 locations container inside it is what
        // it moves.
        ScrollContainer scroll = Ui.El<ScrollContainer>("Scroll", m, 0, 0, 0, 0);
        LocationsContainer map = Ui.El<LocationsContainer>("Locations", scroll.transform, 0, 0, 1024, 1024);
        // The links run both ways: the scroll knows its content, and the map knows its scroll.
        scroll.container = map;
        map.scrollContainer = scroll;
        map.locations = new LocationContainer[4];
        for (int i = 0; i < 4; i++)
        {
            // Locations are named Location1 to Location4 and all sit at the map's origin. Their
            // contents are placed along x by the level and lock positions instead.
            LocationContainer loc = map.locations[i] = Ui.El<LocationContainer>("Location" + (i + 1), map.transform, 0, 0, 0, 0);
            loc.levelButtons = new LevelButton[30];
            // The map numbers levels across locations as i * 30 + j. For example, location index
            // 1, slot 0 gives n = 30, a button named "Level31".
            for (int j = 0; j < 30; j++) loc.levelButtons[j] = Level(loc.transform, i * 30 + j);
            // Every location gets a lock object. Only locations 1 to 3 get its baloon, table,
            // darkening and unlock button filled in; location 0 keeps an empty one.
            loc.locationLock = new LocationLock();
            if (i > 0) Lock(loc, i);
        }
        MapParts(map);
        return map;
    }

    // the lock of location i: a baloon, a table, the darkening and the unlock button with the star counts
    static void Lock(LocationContainer loc, int i)
    {
        LocationLock l = loc.locationLock;
        // A location spans 30 level slots of 2.048, which is 61.44. For i = 1, x = 56.32, the left
        // edge of level 30's slot (its center 57.344 minus half a slot, 1.024).
        float x = -5.12f + i * 61.44f;
        l.baloon = Ui.Go("Baloon", loc.transform).transform;
        l.baloon.localPosition = new Vector3(x, 0, 0);
        l.table = Ui.Go("Table", loc.transform).transform;
        l.table.localPosition = new Vector3(x, 0, 0);
        GameObject dark = Ui.Go("Dark", loc.transform, typeof(MeshRenderer));
        l.dark = dark.GetComponent<MeshRenderer>();
        l.dark.sharedMaterial = Ui.Mat();
        IF_Button3D unlock = Ui.Go("Unlock", loc.transform, typeof(Collider), typeof(IF_Button3D)).GetComponent<IF_Button3D>();
        unlock.transform.localPosition = new Vector3(x - 0.5f, 3f, 0);
        // Gives the 3D button a 1.5 by 1.5 tap area.
        unlock.GetComponent<Collider>().size = new Vector3(1.5f, 1.5f, 1f);
        unlock.action = IF_ACTION.UNLOCK_NEXT_LOCATION;
        // Carries the location index, so the unlock action knows which location the button belongs
        // to.
        unlock.value = i;
        // The button opens the UNLOCK menu as a popup.
        unlock.menuID = UNLOCK;
        unlock.popup = true;
        l.unlockButton = unlock.gameObject;
        // Both star labels hang under the unlock button, the second 60 units below the first.
        l.starLabels = new[] { Ui.Text("Stars", unlock.transform, 0, 0, TEXT_ID.NO), Ui.Text("LocationStars", unlock.transform, 0, 60, TEXT_ID.NO) };
    }

    static void MapParts(LocationsContainer map)
    {
        // Each avatar sits inside its own sized holder, which is a direct child of the map.
        map.myAvatar = Ui.El<IF_Image1x1>("Avatar", Ui.El<IF_ElementSized>("Me", map.transform, 0, 0, 0, 0).transform, 0, 0, 60, 60);
        map.friendAvatars = new List<IF_Image1x1> { Ui.El<IF_Image1x1>("Avatar", Ui.El<IF_ElementSized>("Friend", map.transform, 0, 0, 0, 0).transform, 0, 0, 50, 50) };
        // The single friend template starts hidden, by deactivating its holder.
        map.friendAvatars[0].transform.parent.gameObject.SetActive(false);
        map.bossAvatars = new IF_ImageMulti1x1[5];
        // Five boss avatars, named Boss0 to Boss4, each inside its own holder.
        for (int i = 0; i < 5; i++) map.bossAvatars[i] = Ui.Multi("Avatar", Ui.El<IF_ElementSized>("Boss" + i, map.transform, 0, 0, 0, 0).transform, 0, 0, 80, 80);
        map.hole = Ui.El<IF_Container>("Hole", map.transform, 0, 0, 1024, 640);
        map.hole.mat = Ui.Mat();
    }

    // a level on the map: level n (0..119) along the map, in the locations' local units (a screen height is 10.24); its button on the same object, first (taps reach it, and the map's "Click" after the intro)
    static LevelButton Level(Transform parent, int n)
    {
        // Adds the collider, the 3D button and the level button to the same object, in that order.
        LevelButton b = Ui.Go("Level" + (n + 1), parent, typeof(Collider), typeof(IF_Button3D), typeof(LevelButton)).GetComponent<LevelButton>();
        // x = -5.12 + (n + 0.5) * 2.048 puts level centers one slot apart. n = 0 gives -4.096 and
        // n = 119 gives 239.616. Even n sit at y -1.5 and odd n at y 1.5, so the path zigzags.
        b.transform.localPosition = new Vector3(-5.12f + (n + 0.5f) * 2.048f, n % 2 == 0 ? -1.5f : 1.5f, 0);
        b.back = Ui.Multi("Back", b.transform, 0, 0, 100, 100);
        b.stars = Ui.Multi("Stars", b.transform, 0, 40, 100, 30);
        // The label and object name count from 1, while the button value counts from 0.
        b.number = Ui.Text("Number", b.transform, 0, 0, TEXT_ID.NO, (n + 1).ToString());
        b.button = b.GetComponent<IF_Button3D>();
        b.button.action = IF_ACTION.LEVEL_START;
        // The map's zero-based level index is what LEVEL_START receives. The briefing's Play
        // button sends -1 instead.
        b.button.value = n;
        return b;
    }

    // the briefing before a level (popup INGAME) and its camera, which the interface references
    static void Briefing(Transform cam)
    {
        BriefingCamera bc = Ui.Go("BriefingCamera", cam, typeof(Camera), typeof(BriefingCamera)).GetComponent<BriefingCamera>();
        bc.iconMaterial = Ui.Mat();
        // One holder per LECTURER value except the last. Each is named by casting i to LECTURER,
        // which gives the member name where i is defined and the number otherwise.
        bc.lecturer = new GameObject[Enum.GetValues(typeof(LECTURER)).Length - 1];
        for (int i = 0; i < bc.lecturer.Length; i++) bc.lecturer[i] = Ui.Go(((LECTURER)i).ToString(), bc.transform);
        _iface.briefing = bc;
        Transform m = M(IF_MENU_ID.INGAME);
        // Starts the levelNumber array with one label. GameMenus later appends the in-game label
        // and one per end screen.
        _iface.levelNumber = new[] { Ui.Text("LevelNumber", m, 0, -250, TEXT_ID.NO) };
        _iface.levelDescription = new[] { Ui.Text("Caption", m, 0, -180, TEXT_ID.NO), Ui.Text("Text", m, 0, -60, TEXT_ID.NO) };
        Ui.Button("Play", m, 0, 200, 260, 80, IF_ACTION.LEVEL_START, -1, label: TEXT_ID.PLAY);
        // Closing the briefing returns to the LEVELS map.
        Ui.Button("Close", m, 380, -250, 80, 80, IF_ACTION.NONE, 0, IF_MENU_ID.LEVELS, esc: true, text: "X");
        Scores(m);
    }

    // the friends' best scores of the level: five places (a frame with the place, name and score, avatar, or an invite), connect to Facebook or challenge the friends
    static void Scores(Transform m)
    {
        // Scores is added as a component on a sized element, so it gets that element's placement.
        Scores s = Ui.El<IF_ElementSized>("Scores", m, 0, 90, 800, 100).gameObject.AddComponent<Scores>();
        Ui.Text("Caption", s.transform, 0, -70, TEXT_ID.HIGH_SCORES);
        s.places = new IF_Text[5];
        s.nameANDscores = new IF_Text[5];
        s.avatars = new MeshRenderer[5];
        s.frames = new GameObject[5];
        s.addButton = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // Five frames, 160 units apart, at x -320, -160, 0, 160 and 320, each 150 wide.
            IF_ElementSized frame = Ui.El<IF_ElementSized>("Frame" + i, s.transform, -320 + i * 160, 0, 150, 100);
            s.frames[i] = frame.gameObject;
            s.places[i] = Ui.Text("Place", frame.transform, -55, -35, TEXT_ID.NO);
            s.nameANDscores[i] = Ui.Text("NameScore", frame.transform, 20, 0, TEXT_ID.NO);
            s.avatars[i] = Ui.Go("Avatar", frame.transform, typeof(MeshRenderer)).GetComponent<MeshRenderer>();
            s.avatars[i].sharedMaterial = Ui.Mat();
            // Every frame and its invite button share one position and size, and both start
            // inactive.
            s.frames[i].SetActive(false);
            s.addButton[i] = Ui.Button("Invite" + i, s.transform, -320 + i * 160, 0, 150, 100, IF_ACTION.UPLOAD_SCORES, 1, label: TEXT_ID.INVITE).gameObject;
            s.addButton[i].SetActive(false);
        }
        // Challenge and Connect sit at the same spot with the same action and differ only in the
        // value, 1 or 2. The invite buttons also send value 1.
        s.fb = new[] { Ui.Button("Challenge", s.transform, 300, 110, 260, 60, IF_ACTION.UPLOAD_SCORES, 1, label: TEXT_ID.CHALLENGE_FRIENDS).gameObject, Ui.Button("Connect", s.transform, 300, 110, 260, 60, IF_ACTION.UPLOAD_SCORES, 2, label: TEXT_ID.CONNECT).gameObject };
        s.spinnerFb = Ui.Go("Spinner", s.transform);
        s.spinnerFb.SetActive(false);
        // A blank 64 by 64 texture kept as the default avatar.
        s.defaultAva = new Texture2D(64, 64);
    }

    // the lock of a location without enough stars
    static void Unlock()
    {
        Transform m = M(UNLOCK);
        _iface.unlockCaption = Ui.Text("Caption", m, 0, -120, TEXT_ID.UNLOCK);
        _iface.unlockLabel = Ui.Text("Stars", m, 0, 0, TEXT_ID.NO);
        // The button text is built from the price table at the same index, 8, that the button
        // sends with BUY_SPEC.
        Ui.Button("BuyUnlock", m, -150, 80, 240, 70, IF_ACTION.BUY_SPEC, 8, text: CONST.PRICE_SPEC[8] + "☭");
        // The same action as the main menu's Full game button, but with the BUY_GAME_LITE member
        // instead of BUY_GAME_LITE_IN_MENU.
        Ui.Button("FullGame", m, 150, 80, 240, 70, (IF_ACTION)IF_Action.CLICK_REMOVE_ADS, (int)APvDZ_Progress.ONCEUPGRADE.BUY_GAME_LITE, text: "Full game");
        Ui.Button("Close", m, 0, 180, 200, 70, IF_ACTION.NONE, 0, IF_MENU_ID.LEVELS, esc: true, label: TEXT_ID.DONE);
    }

    // the achievements list: one line (the container copies it for every achievement in CONST.ACHIEVEMENT_ORDER), small until tapped, then open with its description and the posting buttons
    static void Achievements()
    {
        Transform m = M(ACHIEVEMENTS);
        IF_ContainerAchievement c = Ui.El<IF_ContainerAchievement>("Container", m, 0, 20, 600, 400);
        // The container spans x -300 to 300, so a 30-wide scroller at x 330 sits just right of it.
        c.pos = Ui.El<IF_ElementSized>("Scroller", m, 330, 20, 30, 400).transform;
        IF_ButtonAchievement b = Ui.El<IF_ButtonAchievement>("Item", c.transform, 0, 0, 580, 140, IF_ANCHOR.UpperCenter);
        b.progress = Ui.El<IF_Circle>("Progress", b.transform, -240, -28, 76, 76);
        b.icon = Ui.Multi("Icon", b.transform, -240, -28, 64, 64);
        // 33 default Rect entries for the icon.
        b.icon.rect = new Rect[33];
        b.caption = Ui.Text("Caption", b.transform, -40, -28, TEXT_ID.NO);
        b.arrow = Ui.Multi("Arrow", b.transform, 260, -28, 30, 30);
        b.description = Ui.Text("Description", b.transform, -60, 30, TEXT_ID.NO);
        b.fButton = Ui.Button("Facebook", b.transform, 140, 30, 90, 50, IF_ACTION.POST_FACEBOOK, text: "f");
        b.fCheck = Ui.Multi("FacebookCheck", b.transform, 170, 30, 30, 30);
        b.tButton = Ui.Button("Twitter", b.transform, 240, 30, 90, 50, IF_ACTION.POST_TWITTER, text: "t");
        b.tCheck = Ui.Multi("TwitterCheck", b.transform, 270, 30, 30, 30);
        // The list holds just the single template line.
        c.list = new[] { b };
        _iface.achievementContainer = c;
        Ui.Button("Back", m, -440, -250, 100, 80, IF_ACTION.NONE, 0, IF_MENU_ID.MENU_GAME, esc: true, text: "<");
    }

    // the shops: plants (and the super upgrades), power-ups and coins; first the level's two (containerShop[0], [1]: back to the level's screen), then the main menu's (back to the menu)
    static void Shops()
    {
        // Item indices shared by the level and main menu shops. The plants include 26 and 27,
        // which ShopItem maps to BUY_SUPER.
        int[] plants = { 0, 1, 2, 3, 4, 5, 6, 26, 27 };
        int[] specs = { 7, 8, 9, 10, 11, 12, 13 };
        int[] coins = { 14, 15, 16, 17, 18, 28, 29, 30 };
        // The call order fixes each container's index in _shops: 0 level plants, 1 level power-ups
        // and coins, 2 SHOP_PLANT, 3 SHOP_SPECIAL, 4 SHOP_COIN.
        Shop(IF_MENU_ID.MIX_LEVEL_TO_SHOP_PLANT, plants, IF_MENU_ID.MIX_LEVEL_TO_SHOP_LEVEL, IF_ACTION.BACK);
        // the level's power-up lines in the order that the offer after a level opens them (InterfaceLogicInGame, SHOP: clck 0, 1 untouchable x1, x3; 2, 3 first aid; 4, 5 airstrike; 6 the sale)
        Shop(IF_MENU_ID.MIX_LEVEL_TO_SHOP_LEVEL, new[] { 9, 10, 7, 8, 11, 12, 13 }.Concat(coins).ToArray(), IF_MENU_ID.MIX_LEVEL_TO_SHOP_PLANT, IF_ACTION.BACK);
        // The main menu's three shops link in a cycle, plant to special to coin and back to plant.
        // They use the default GO_TO_MENU back action.
        Shop(IF_MENU_ID.SHOP_PLANT, plants, IF_MENU_ID.SHOP_SPECIAL);
        // Five hint slots. Slot 4 is set here; GameMenus fills 0 to 2 in InGame and 3 on the win
        // screen.
        _iface.specHint = new HintBack[5];
        _iface.specHint[4] = Ui.Hint("Hint", M(IF_MENU_ID.SHOP_PLANT), 0, -80, TEXT_ID.HINT_TAP_BUY);
        Shop(IF_MENU_ID.SHOP_SPECIAL, specs, IF_MENU_ID.SHOP_COIN);
        Shop(IF_MENU_ID.SHOP_COIN, coins, IF_MENU_ID.SHOP_PLANT);
    }

    /// <summary>
    /// Each call adds exactly one entry to both _shops and _shopBack, keeping the two lists
    /// index-aligned.
    /// </summary>
    static void Shop(IF_MENU_ID id, int[] items, IF_MENU_ID next, IF_ACTION back = IF_ACTION.GO_TO_MENU)
    {
        Transform m = M(id);
        IF_ContainerShop c = Ui.El<IF_ContainerShop>("Container", m, 0, 20, 600, 400);
        c.pos = Ui.El<IF_ElementSized>("Scroller", m, 330, 20, 30, 400).transform;
        c.list = new IF_ButtonShop[items.Length];
        // Lines are made in the order of items, so that array's order is the on-screen order.
        for (int i = 0; i < items.Length; i++) c.list[i] = ShopItem(c.transform, items[i]);
        _shops.Add(c);
        _shopBack.Add(Ui.Button("Back", m, -440, -250, 100, 80, back, 0, esc: true, text: "<"));
        // Next opens the given menu with no action of its own.
        Ui.Button("Next", m, 440, -250, 100, 80, IF_ACTION.NONE, 0, next, text: ">");
    }

    // a shop line: small (caption, price) until tapped, then open with its description and the buy button
    static IF_ButtonShop ShopItem(Transform parent, int index)
    {
        // Indices 29 and 30 get fixed object names; every other index is named "Item" plus the
        // index.
        IF_ButtonShop b = Ui.El<IF_ButtonShop>(index == 29 ? "Element_F" : index == 30 ? "Element_T" : "Item" + index, parent, 0, 0, 580, 250, IF_ANCHOR.UpperCenter);
        // Collapsed height of the line, against its full height of 250.
        b.smallSize = 94;
        b.index = index;
        b.icon = Ui.Multi("Icon", b.transform, -240, -70, 80, 80);
        b.icons = new[] { Ui.Multi("Icon0", b.transform, -240, -70, 80, 80), Ui.Multi("Icon1", b.transform, -240, -70, 80, 80), Ui.Multi("Icon2", b.transform, -240, -70, 80, 80) };
        b.caption = Ui.Text("Caption", b.transform, -60, -100, TEXT_ID.NO);
        b.description = Ui.Text("Description", b.transform, -60, -70, TEXT_ID.NO);
        b.descriptionFull = Ui.Text("DescriptionFull", b.transform, 0, 0, TEXT_ID.NO);
        b.price = Ui.Text("Price", b.transform, 200, -100, TEXT_ID.NO);
        b.arrow = Ui.Multi("Arrow", b.transform, 260, -70, 30, 30);
        b.locked = Ui.Multi("Locked", b.transform, 200, -70, 40, 40);
        b.locked.index = 1;
        b.soldOut = Ui.Multi("SoldOut", b.transform, 200, -70, 80, 40);
        b.button = Ui.El<IF_ButtonColor3x1>("Buy", b.transform, 180, 60, 160, 60);
        // The action is picked by index range: below 7 BUY_PLANT, 7 to 13 BUY_SPEC, 14 to 25
        // BUY_COIN, 26 and 27 BUY_SUPER, and 28 or above BUY_COIN again.
        b.button.action = index < 7 ? IF_ACTION.BUY_PLANT : index < 14 ? IF_ACTION.BUY_SPEC : index < 26 ? IF_ACTION.BUY_COIN : index < 28 ? IF_ACTION.BUY_SUPER : IF_ACTION.BUY_COIN;
        // The value is an offset into that range. Index 9 gives BUY_SPEC 2, 16 gives BUY_COIN 2,
        // and 27 gives BUY_SUPER 1. Indices 28 to 30 give -1 to -3, apart from the 0 to 4 of
        // indices 14 to 18. Plants take IF_ButtonShop.ue_list[index].
        b.button.value = index < 7 ? IF_ButtonShop.ue_list[index] : index < 14 ? index - 7 : index < 26 ? index - 14 : index < 28 ? index - 26 : 27 - index;
        b.buttonText = Ui.Text("Label", b.button.transform, 0, 0, TEXT_ID.BUY);
        return b;
    }

    // out of lives: a video, full lives for coins, or wait
    static void LivesShop()
    {
        Transform m = M(IF_MENU_ID.SHOP_LIFE);
        Ui.Text("Caption", m, 0, -200, TEXT_ID.OUT_OF_LIVES);
        Ui.Text("Text", m, 0, -120, TEXT_ID.RESTORE_LIVES);
        _iface.shopLifeVideo = Ui.Button("Video", m, -150, 60, 240, 80, IF_ACTION.BUY_LIFE_VIDEO, text: "Video");
        // The price text uses index 7 of the table, the same value the button sends with BUY_SPEC.
        Ui.Button("Buy", m, 150, 60, 240, 80, IF_ACTION.BUY_SPEC, 7, text: CONST.PRICE_SPEC[7] + "☭");
        // Has no menu to open; what closing does is left to the interface holding shopLifeClose.
        _iface.shopLifeClose = Ui.Button("Close", m, 380, -250, 80, 80, IF_ACTION.NONE, esc: true, text: "X");
    }

    // the answers of a purchase: not enough coins, success, failure
    static void Purchase()
    {
        Transform m = M(IF_MENU_ID.SCREEN_NOT_ENOUGH);
        Ui.Text("Caption", m, 0, -200, TEXT_ID.NOT_ENOUGH_CAPTION);
        _iface.notEnoughText = Ui.Text("Text", m, 0, -80, TEXT_ID.NO);
        _iface.notEnoughBuy = Ui.Button("Buy", m, 0, 100, 260, 80, IF_ACTION.BUY_NOT_ENOUGH, label: TEXT_ID.BUY);
        // Closing this screen sends its own action instead of NONE.
        _iface.notEnoughClose = Ui.Button("Close", m, 380, -250, 80, 80, IF_ACTION.OFFERPAL_SHOW_FULL_SCREEN_CLOSE, esc: true, text: "X");

        m = M(IF_MENU_ID.SCREEN_SHOP_SUCCESS);
        Ui.Text("Caption", m, 0, -250, TEXT_ID.PURCHASE_SUCCESSFUL);
        // Three result lines, 60 units apart.
        _iface.successText = new[] { Ui.Text("Text0", m, 0, -150, TEXT_ID.NO), Ui.Text("Text1", m, 0, -90, TEXT_ID.NO), Ui.Text("Text2", m, 0, -30, TEXT_ID.NO) };
        _iface.successIcon = new IF_ImageMulti1x1[7];
        // Seven icons, 100 apart, from x -300 to 300.
        for (int i = 0; i < 7; i++) _iface.successIcon[i] = Ui.Multi("Icon" + i, m, -300 + i * 100, 60, 80, 80);
        _iface.successBack = Ui.Button("Back", m, 0, 200, 200, 70, IF_ACTION.NONE, esc: true, label: TEXT_ID.DONE);

        m = M(IF_MENU_ID.SCREEN_OPEN_MARKET_FAIL);
        _iface.failTexts = new[] { Ui.Text("Caption", m, 0, -150, TEXT_ID.PROC_REQUEST_FAIL), Ui.Text("Text", m, 0, -50, TEXT_ID.PROC_FAIL) };
        _iface.failBack = Ui.Button("Back", m, 0, 150, 200, 70, IF_ACTION.NONE, esc: true, label: TEXT_ID.DONE);
    }

    // popups with a text and a close button back to where the code returns (alerts), or without (waiting)
    static void Popups()
    {
        // The first three popups pass neither a close action nor a back menu, so Popup gives them
        // no button.
        Popup(IF_MENU_ID.WAIT, TEXT_ID.PROC_WAIT);
        Popup(IF_MENU_ID.SCREEN_ICON_LOADING, TEXT_ID.PROC_REQUEST);
        Popup(IF_MENU_ID.LOADING, TEXT_ID.LOADING);
        Popup(IF_MENU_ID.ALERT_NO_INTERNET, TEXT_ID.NO_INTERNET, IF_ACTION.NONE, IF_MENU_ID.SHOP_LIFE);
        Popup(IF_MENU_ID.SCREEN_NO_INTERNET, TEXT_ID.NO_INTERNET, IF_ACTION.NONE, IF_MENU_ID.SCREEN_SHOP_COINS);
        // Has a button even with no back menu, because its close action is not NONE.
        Popup(IF_MENU_ID.ALERT_CANTLOAD, TEXT_ID.PROC_FAIL, IF_ACTION.GO_TO_MENU);
        Popup(IF_MENU_ID.ALERT_CHICKEN, TEXT_ID.NO_OFFERS, IF_ACTION.NONE, IF_MENU_ID.SHOP_LIFE);
        Popup(IF_MENU_ID.SCREEN_OPEN_OFFERS_FAIL, TEXT_ID.NO_OFFERS, IF_ACTION.NONE, IF_MENU_ID.SCREEN_SHOP_COINS);
        // Closes with BACK instead of opening a fixed menu.
        Popup(IF_MENU_ID.C11_INTERNET_PROBLEM, TEXT_ID.NO_INTERNET, IF_ACTION.BACK);
    }

    // the lives shop is itself a popup; GO_TO_MENU goes back to the menu the code remembered
    static void Popup(IF_MENU_ID id, TEXT_ID text, IF_ACTION close = IF_ACTION.NONE, IF_MENU_ID back = IF_MENU_ID.NONE)
    {
        Transform m = M(id);
        Ui.Text("Text", m, 0, -50, text);
        // A button is added only if a close action or a back menu is given. The flag after the
        // menu id is true only when the button returns to SHOP_LIFE.
        if (close != IF_ACTION.NONE || back != IF_MENU_ID.NONE) Ui.Button("Close", m, 0, 100, 200, 70, close, 0, back, back == IF_MENU_ID.SHOP_LIFE, esc: true, label: TEXT_ID.DONE);
    }

    // hot deals: the two deal buttons of the main menu, the offer and its success
    static void Discount()
    {
        // the deal manager stands in the offer, so that its Update ticks the timer wherever the offer opens (over the main menu or the map); its two buttons stand in the main menu's lower right corner
        DiscountMB d = _iface.discount = Ui.El<DiscountMB>("Discount", M(IF_MENU_ID.MM_DISCOUNT_OFFER), 0, 0, 300, 100);
        // Two deal buttons, built under the main menu but held by the deal manager.
        d.buttons = new DiscountMB.DiscountButton[2];
        for (int i = 0; i < 2; i++)
        {
            // Both are anchored to the lower right, at x -158 and -18, and send their own index i
            // as the value.
            IF_ButtonColor1x1 back = Ui.Button("Deal" + i, M(IF_MENU_ID.MENU_GAME), -158 + i * 140, -20, 120, 80, IF_ACTION.RESET_SPECIAL_OFFER, i);
            back.anchor = IF_ANCHOR.LowerRight;
            d.buttons[i] = new DiscountMB.DiscountButton { back = back, icon = Ui.Multi("Icon", back.transform, 0, 0, 80, 80) };
        }
        Transform m = M(IF_MENU_ID.MM_DISCOUNT_OFFER);
        d.caption = Ui.Text("Caption", m, 0, -250, TEXT_ID.NO);
        d.banner = Ui.Multi("Banner", m, 0, -180, 400, 60);
        d.discountValue = Ui.Text("Value", m, 300, -180, TEXT_ID.NO);
        d.timer = Ui.Text("Timer", m, 0, -120, TEXT_ID.NO);
        // The offer screen's slots go into the manager's plain fields; the success screen below
        // fills the matching Success fields.
        Slots(m, out d.onePlant, out d.leftPlant, out d.rightPlant, out d.powerUp, out d.powerUpCount, out d.coin, out d.coinCount);
        d.buy = Ui.El<IF_ButtonColor3x1>("Buy", m, 0, 200, 260, 80);
        // The buy button gets its action here, but no value is set.
        d.buy.action = IF_ACTION.BUY_COIN;
        d.price = Ui.Text("Price", d.buy.transform, 0, 0, TEXT_ID.NO);
        // Closing the offer sends BUY_NO_ADS and opens the LEVELS map.
        Ui.Button("Close", m, 380, -250, 80, 80, IF_ACTION.BUY_NO_ADS, 0, IF_MENU_ID.LEVELS, esc: true, text: "X");
        m = M(IF_MENU_ID.MM_DISCOUNT_SUCCESS);
        Ui.Text("Caption", m, 0, -250, TEXT_ID.CONGRATULATIONS);
        Slots(m, out d.onePlantSuccess, out d.leftPlantSuccess, out d.rightPlantSuccess, out d.powerUpSuccess, out d.powerUpCountSuccess, out d.coinSuccess, out d.coinCountSuccess);
        // The success screen's Done button sends DISCOUNT_SUCCESS with the value 512.
        d.success = Ui.Button("Done", m, 0, 200, 200, 70, IF_ACTION.DISCOUNT_SUCCESS, 512, esc: true, label: TEXT_ID.DONE);
    }

    static void Slots(Transform m, out IF_ImageMulti1x1[] one, out IF_ImageMulti1x1[] left, out IF_ImageMulti1x1[] right, out IF_ImageMulti1x1[] powerUp, out IF_Text powerUpCount, out IF_ImageMulti1x1[] coin, out IF_Text coinCount)
    {
        // The plant slots get three images each. The power-up and coin slots get one each, with
        // their count text added as a child of that image.
        one = Slot(m, "OnePlant", 0, 3);
        left = Slot(m, "LeftPlant", -150, 3);
        right = Slot(m, "RightPlant", 150, 3);
        // The power-up slot shares x 150 with the right plant slot.
        powerUp = Slot(m, "PowerUp", 150, 1);
        powerUpCount = Ui.Text("Count", powerUp[0].transform, 0, 60, TEXT_ID.NO);
        coin = Slot(m, "Coin", 0, 1);
        coinCount = Ui.Text("Count", coin[0].transform, 0, 60, TEXT_ID.NO);
    }

    // a slot of the deal: the frame [0] holding the plant or power-up [1] and its level [2]
    static IF_ImageMulti1x1[] Slot(Transform m, string name, float x, int count)
    {
        IF_ImageMulti1x1[] s = new IF_ImageMulti1x1[count];
        // The frame is 140 square at y 40. Any further images, 120 square, are its children, named
        // with the slot name plus 1, 2 and so on. With a count of 1, only the frame exists.
        s[0] = Ui.Multi(name, m, x, 40, 140, 140);
        for (int i = 1; i < count; i++) s[i] = Ui.Multi(name + i, s[0].transform, 0, 0, 120, 120);
        return s;
    }
}
