// The in-game part of the interface (the menus that the level scenes open: play, pause, save me, win and lose, laboratory, offers, cut-scenes), built into the boot scene's interface.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class GameMenus
{
    // menu ids that only the scenes give meaning to: the pause menu's two questions, the power-up offer, the got achievement screen, the fade
    public const IF_MENU_ID RESTART = (IF_MENU_ID)120;
    public const IF_MENU_ID EXIT = (IF_MENU_ID)121;
    public const IF_MENU_ID NEED_SPEC = (IF_MENU_ID)122;
    public const IF_MENU_ID GOT_ACHIEVEMENT = (IF_MENU_ID)123;
    public const IF_MENU_ID FADE = (IF_MENU_ID)124;

    static Dictionary<IF_MENU_ID, IF_Menu> _menus;

    /// <summary>
    /// Uses BootScene's dictionary. Before this runs, iface.levelNumber must hold the briefing
    /// label, and specHint must be five long.
    /// </summary>
    public static void Build(InterfaceAPvDZ iface, Dictionary<IF_MENU_ID, IF_Menu> menus)
    {
        _menus = menus;
        // These ids hang under the interface like BootScene's menus; an entry already under the
        // same value is replaced.
        foreach (IF_MENU_ID id in new[] { RESTART, EXIT, NEED_SPEC, GOT_ACHIEVEMENT, FADE })
            menus[id] = Ui.Menu(id, iface.transform);
        InGame(iface);
        Pause(iface);
        SaveMe();
        EndLevel(iface, IF_MENU_ID.END_LEVEL_WIN, 0);
        EndLevel(iface, IF_MENU_ID.END_LEVEL_LOSE, 2);
        Laboratory(iface);
        Offer(iface);
        NeedSpec(iface);
        Achievement(iface);
        CutScenes(iface);
    }

    static Transform M(IF_MENU_ID id)
    {
        return _menus[id].transform;
    }

    // the play screen: pause, the three power-ups with their counts and hints, the progress bar with the waves, the boss, the carrots, the hints
    static void InGame(InterfaceAPvDZ iface)
    {
        Transform m = M(IF_MENU_ID.IN_GAME);
        Ui.Button("Pause", m, 460, -270, 80, 80, IF_ACTION.GAMEOVER, 0, IF_MENU_ID.PAUSE, esc: true, text: "II");
        iface.specButton = new SpecialButton[3];
        for (int i = 0; i < 3; i++)
        {
            SpecialButton b = Ui.El<SpecialButton>("Spec" + i, m, -450 + i * 100, 260, 90, 90);
            // The buttons run in reverse: button 0 at x -450 is power-up 2.
            b.id = 2 - i;
            b.action = IF_ACTION.LEVEL_LOCATION_UPGRADE_SPEC;
            b.value = b.id;
            b.flashElements = new IF_ElementVisible[0];
            b.specLabel = Ui.Text("Count", b.transform, 30, 30, TEXT_ID.NO);
            b.specDot = Ui.El<IF_Image1x1>("Dot", b.transform, 30, 30, 30, 30);
            // The hint text assumes the three TEXT_IDs after HINT_FIRST_AID are consecutive,
            // indexed by button, not by power-up id.
            b.specHint = Ui.Hint("Hint", m, -450 + i * 100, 120, TEXT_ID.HINT_FIRST_AID + i, false);
            iface.specButton[i] = b;
        }
        // specButton[2 - i] has id i, so specHint[i] is the hint of power-up i.
        for (int i = 0; i < 3; i++)
            iface.specHint[i] = iface.specButton[2 - i].specHint;
        // Sixteen hints; the flag is true for the even ones.
        iface.hints = Enumerable.Range(0, 16).Select(i => Ui.Hint("Hint" + i, m, 0, -100, TEXT_ID.HINT, i % 2 == 0)).ToArray();
        iface.progressBar = Ui.El<IF_Image3x1>("Progress", m, 0, -280, 400, 30);
        iface.waveMarks = Enumerable.Range(0, 5).Select(i => Ui.El<IF_ElementVisible>("Wave" + i, iface.progressBar.transform, 0, 0, 20, 30)).ToArray();
        iface.bossIcon = Ui.Multi("Boss", m, 240, -280, 60, 60);
        iface.carrotProgress = Ui.El<CarrotProgress>("Carrots", m, -300, -280, 40, 40);
        iface.carrotProgress.rectCheck = new Rect[3];
        iface.earthQuake = Ui.El<EarhtQuakeButton>("EarthQuake", m, 460, 160, 80, 80);
        // dimmed until the earthquake bonus is taken (GameLogic.TakeBonus)
        iface.earthQuake.SetDisable(true);
        // This becomes levelNumber[1]; the win and lose captions follow as [2] and [3].
        iface.levelNumber = iface.levelNumber.Concat(new[] { Ui.Text("LevelNumber", m, -380, -280, TEXT_ID.NO) }).ToArray();
    }

    // pause: resume, restart and quit, each of the last two asked again (with its cost in lives)
    static void Pause(InterfaceAPvDZ iface)
    {
        Transform m = M(IF_MENU_ID.PAUSE);
        Ui.Text("Caption", m, 0, -200, TEXT_ID.PAUSE);
        Ui.Button("Resume", m, 0, -60, 260, 80, IF_ACTION.GAMEOVER, 1, IF_MENU_ID.IN_GAME, esc: true, label: TEXT_ID.PLAY);
        // Restart and exit only open their questions; the question's "Yes" starts the action.
        Ui.Button("Restart", m, 0, 40, 260, 80, IF_ACTION.MIX_LEVEL_START, 100, RESTART, true, label: TEXT_ID.POPUP_RESTART_HEADER);
        Ui.Button("Exit", m, 0, 140, 260, 80, IF_ACTION.MIX_LEVEL_START, 101, EXIT, true, label: TEXT_ID.POPUP_EXIT2MAIN_HEADER);
        Ui.Button("Music", m, -440, 250, 80, 80, IF_ACTION.MUSIC, text: "M");
        Ui.Button("BuyCoins", m, 400, 250, 200, 70, IF_ACTION.BUY_COINS_LINK, text: "Full game");
        iface.restartLabel = Question(RESTART, IF_ACTION.MIX_LEVEL_START);
        iface.exitLabel = Question(EXIT, IF_ACTION.MIX_LEVEL_TO_MENU);
    }

    /// <summary>
    /// The code fills the returned label. "No" goes back to PAUSE.
    /// </summary>
    static IF_Text Question(IF_MENU_ID id, IF_ACTION yes)
    {
        Transform m = M(id);
        IF_Text label = Ui.Text("Text", m, 0, -80, TEXT_ID.NO);
        Ui.Button("Yes", m, -140, 100, 220, 80, yes, 0, label: TEXT_ID.DONE);
        Ui.Button("No", m, 140, 100, 220, 80, IF_ACTION.NONE, 0, IF_MENU_ID.PAUSE, esc: true, label: TEXT_ID.CANCEL);
        return label;
    }

    // save me: continue for coins before the countdown runs out, or give up
    static void SaveMe()
    {
        Transform m = M(IF_MENU_ID.ADDITIONAL_LIFE);
        AdditionalLife life = Ui.El<AdditionalLife>("SaveMe", m, 0, 0, 600, 400);
        Ui.Text("Caption", life.transform, 0, -150, TEXT_ID.SAVE_ME);
        life.timer = Ui.El<IF_CircleFill>("Timer", life.transform, 0, -40, 120, 120);
        // The price text is fixed at build time. GAMEOVER 3 buys and 2 gives up.
        Ui.Button("Buy", m, 0, 90, 260, 80, IF_ACTION.GAMEOVER, 3, text: CONST.ADDITIONAL_LIFE_PRICE + "☭");
        Ui.Button("No", m, 0, 180, 200, 70, IF_ACTION.GAMEOVER, 2, esc: true, label: TEXT_ID.CANCEL);
    }

    // the end of a level: points, coins and stars counted up, then play again or back to the map (GAMEOVER_LEVEL: win 0, 1; lose 2, 3)
    static void EndLevel(InterfaceAPvDZ iface, IF_MENU_ID id, int value)
    {
        Transform m = M(id);
        // the caption "Mission N", written with the in-level label at the level's start (GameLogic.PreStartLevel)
        iface.levelNumber = iface.levelNumber.Concat(new[] { Ui.Text("Caption", m, 0, -250, TEXT_ID.NO) }).ToArray();
        WinLoseAnimation result = Ui.Go("Result", m, typeof(WinLoseAnimation)).GetComponent<WinLoseAnimation>();
        result.levelResultText = new[] { Ui.Text("Points", m, 0, -80, TEXT_ID.NO), Ui.Text("Coins", m, 0, -20, TEXT_ID.NO) };
        result.stars = Enumerable.Range(0, 3).Select(i => Ui.Go("Star" + i, m, typeof(LinearFillMesh)).GetComponent<LinearFillMesh>()).ToArray();
        result.starFXs = Enumerable.Range(0, 3).Select(i => Ui.Go("StarFX" + i, m, typeof(ParticleSystem)).GetComponent<ParticleSystem>()).ToArray();
        result.audios = new[] { Ui.Go("CoinsSound", m, typeof(AudioSource)).GetComponent<AudioSource>(), Ui.Go("StarSound", m, typeof(AudioSource)).GetComponent<AudioSource>() };
        result.stamp = Ui.El<IF_Image1x1>("Stamp", m, 250, -150, 150, 150);
        result.stampAnim = Ui.Go("StampAnim", m, typeof(Animation), typeof(AudioSource)).GetComponent<Animation>();
        result.stampAnim.AddClip("stamp", 0.33f);
        Ui.Button("Again", m, -150, 180, 240, 80, IF_ACTION.GAMEOVER_LEVEL, value, label: TEXT_ID.PLAY);
        Ui.Button("Map", m, 150, 180, 240, 80, IF_ACTION.GAMEOVER_LEVEL, value + 1, esc: true, text: "Map");
        Ui.Button("Shop", m, 400, 180, 160, 80, IF_ACTION.SHOP, 0, IF_MENU_ID.MIX_LEVEL_TO_SHOP_PLANT, label: TEXT_ID.SHOP);
        Ui.Button("Scores", m, -400, 100, 180, 70, IF_ACTION.MIX_RATING, 0, label: TEXT_ID.HIGH_SCORES);
        Ui.Button("Invite", m, -400, 180, 180, 70, IF_ACTION.MIX_RATING, 1, label: TEXT_ID.INVITE);
        // Only the win screen gets the shop hint, as specHint[3].
        if (value == 0)
            iface.specHint[3] = Ui.Hint("ShopHint", m, 400, 60, TEXT_ID.HINT_PROMOTE, true);
    }

    // the laboratory: the plant upgraded for the level (popup in play), then the offer to keep it after the win
    static void Laboratory(InterfaceAPvDZ iface)
    {
        // Six icons: [0] to [2] for the popup in play, [3] to [5] for the offer after the win.
        iface.tempUpgradePlantIcon = new IF_ImageMulti1x1[6];
        Transform m = M(IF_MENU_ID.WEAPON_UPGRADE);
        Ui.Text("Caption", m, 0, -200, TEXT_ID.LABORATORY);
        Ui.Text("Text", m, 0, -130, TEXT_ID.LABORATORY_TEXT_1);
        PlantIcons(iface, m, 0);
        Ui.Button("Ok", m, 0, 180, 220, 80, IF_ACTION.GAMEOVER, 1, IF_MENU_ID.IN_GAME, esc: true, label: TEXT_ID.DONE);

        m = M(IF_MENU_ID.WIN_UPGRADE_PLANT);
        Ui.Text("Caption", m, 0, -200, TEXT_ID.LABORATORY);
        Ui.Text("Text", m, 0, -130, TEXT_ID.LABORATORY_TEXT_2);
        PlantIcons(iface, m, 3);
        iface.tempUpgradePrice = Ui.Text("Price", Ui.Button("Buy", m, -140, 180, 240, 80, IF_ACTION.SHOP_PLANT, 333).transform, 0, 0, TEXT_ID.NO);
        Ui.Button("No", m, 140, 180, 240, 80, IF_ACTION.BACK, 0, esc: true, label: TEXT_ID.CANCEL);
    }

    // the plant at its two ranks: [first] shown for rank 0 -> 2, [first + 1], [first + 2] for rank 1 -> 2
    static void PlantIcons(InterfaceAPvDZ iface, Transform m, int first)
    {
        for (int i = 0; i < 3; i++)
        {
            IF_ElementSized group = Ui.El<IF_ElementSized>("Rank" + i, m, -150 + i * 150, 20, 120, 120);
            // The ranks sit at x -150, 0 and 150.
            iface.tempUpgradePlantIcon[first + i] = Ui.Multi("Plant", group.transform, 0, 0, 120, 120);
        }
    }

    // the offer after a level: what to buy in the shop for the next try
    static void Offer(InterfaceAPvDZ iface)
    {
        Transform m = M(IF_MENU_ID.C08_LOSE_TRY_OFFER);
        // offerCaption[0] is for a win and [1] for a loss, on the same spot.
        iface.offerCaption = new[] { Ui.Text("WinCaption", m, 0, -200, TEXT_ID.SHOPPING_TIME), Ui.Text("LoseCaption", m, 0, -200, TEXT_ID.IS_IT_HARD) };
        iface.offerText = Ui.Text("Text", m, 0, -100, TEXT_ID.NO);
        iface.offerIcon = Ui.Multi("Icon", m, 0, 20, 120, 120);
        iface.offerButton = Ui.Button("Shop", m, -140, 180, 240, 80, IF_ACTION.SHOP, label: TEXT_ID.SHOP);
        // the close shows a countdown before it can be pressed
        IF_ButtonClose close = Ui.El<IF_ButtonClose>("Close", m, 140, 180, 240, 80);
        close.timer = Ui.Text("Timer", close.transform, 0, 0, TEXT_ID.NO);
        close.button = Ui.Button("Button", close.transform, 0, 0, 240, 80, IF_ACTION.NONE, esc: true, label: TEXT_ID.LATER);
        // Holds the inner button, not the IF_ButtonClose around it.
        iface.offerClose = new[] { close.button };
    }

    // no charge of a power-up left in play: buy one or three, or go on without
    static void NeedSpec(InterfaceAPvDZ iface)
    {
        Transform m = M(NEED_SPEC);
        // NEED_SPEC has no enum name, so the interface is handed the menu itself.
        iface.needSpecMenu = _menus[NEED_SPEC];
        iface.needSpecIcon = Ui.Multi("Icon", m, 0, -100, 120, 120);
        iface.needSpecBuy = new IF_ButtonColor1x1[2];
        iface.needSpecPrice = new IF_Text[2];
        for (int i = 0; i < 2; i++)
        {
            // The two buy buttons sit at x -140 and 140, both with value 0.
            iface.needSpecBuy[i] = Ui.Button("Buy" + i, m, -140 + i * 280, 100, 240, 80, IF_ACTION.SHOP_NEED_SPEC, 0, IF_MENU_ID.IN_GAME);
            iface.needSpecPrice[i] = Ui.Text("Price", iface.needSpecBuy[i].transform, 0, 0, TEXT_ID.NO);
        }
        Ui.Button("Close", m, 0, 200, 200, 70, IF_ACTION.GAMEOVER, 1, IF_MENU_ID.IN_GAME, esc: true, label: TEXT_ID.CANCEL);
    }

    // an achievement got in the level: its icon and text, posting it, then on to the win or lose screen
    static void Achievement(InterfaceAPvDZ iface)
    {
        Transform m = M(GOT_ACHIEVEMENT);
        iface.achievementMenu = _menus[GOT_ACHIEVEMENT];
        iface.achievementIcon = Ui.Multi("Icon", m, 0, -120, 120, 120);
        iface.achievementIcon.rect = new Rect[33];
        iface.achievementText = new[] { Ui.Text("Caption", m, 0, -20, TEXT_ID.NO), Ui.Text("Text", m, 0, 40, TEXT_ID.NO) };
        iface.socialButton = new[] { Ui.Button("Facebook", m, -140, 140, 200, 70, IF_ACTION.MIX_POSTING_FACEBOOK, text: "f"), Ui.Button("Twitter", m, 140, 140, 200, 70, IF_ACTION.MIX_POSTING_TWITTER, text: "t") };
        Ui.Button("Next", m, 0, 230, 200, 70, IF_ACTION.MIX_ACHIEVEMENTS_BACK, esc: true, label: TEXT_ID.DONE);
    }

    // the cut-scenes' screens: the fade, skip (PLAY), the donate button and its coin packs, the loading text
    static void CutScenes(InterfaceAPvDZ iface)
    {
        iface.fadeMenu = _menus[FADE];
        iface.fadeMenu.mat = new Material(new Shader());
        Transform m = M(IF_MENU_ID.GUI_SHOP_COIN);
        Ui.Button("Skip", m, 0, 200, 260, 80, IF_ACTION.PLAY, label: TEXT_ID.PLAY);
        iface.donateButton = Ui.Button("Donate", m, 0, 80, 260, 80, IF_ACTION.DONATE_COIN, label: TEXT_ID.SAY_THANKS).transform;
        // The packs are children of the donate button, so they show and hide with it, at x -200, 0
        // and 200. Their prices are fixed at build time.
        for (int i = 0; i < 3; i++)
            Ui.Button("Coins" + i, iface.donateButton, -200 + i * 200, -160, 180, 70, IF_ACTION.PURCHASE_COIN, i, text: CONST.PRICE_COINS[i] + "☭");
        iface.loadingText = Ui.Text("Loading", M(IF_MENU_ID.LOADER), 0, 0, TEXT_ID.LOADING);
    }
}
