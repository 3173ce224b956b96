using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Playing the levels ("02_back_N" with "02_game") from the map, through the IF interface and the game's own entry points.
public class PlayTests
{
    /// <summary>
    /// The game's interface is read as InterfaceAPvDZ, for its hints, buttons and containers.
    /// </summary>
    static InterfaceAPvDZ Iface
    {
        get { return (InterfaceAPvDZ)InputManager.Interface; }
    }

    // boots with the levels before `level` won and its location open, then starts it as the briefing does
    static void Start(int level, Action prefs = null)
    {
        Game.Boot(prefs: () =>
        {
            PlayerPrefs.SetInt("was_intro", 1);
            // Levels are numbered flat: level / 30 is the location and level % 30 the index in it.
            // For Start(36), levels 0..29 of location 0 and 0..5 of location 1 are won.
            for (int i = 0; i < level; i++) APvDZ_Progress.SetLevelPoints(i / 30, i % 30, 1);
            // Location 0 starts open, so level / 30 unlocks open the level's own location.
            for (int i = 0; i < level / 30; i++) Upgrade.UnlockNextLocation(true);
            // prefs run last, so they can override what was set above.
            if (prefs != null) prefs();
        });
        // Click reaches levels the map may not have on screen; -1 then presses the briefing's
        // play.
        IF_Interface.Click(IF_ACTION.LEVEL_START, level);
        IF_Interface.Click(IF_ACTION.LEVEL_START, -1);
        // INGAME is the briefing popup, IN_GAME the play screen.
        Until(() => IF_Menu.active != null && IF_Menu.active.id == IF_MENU_ID.IN_GAME, 200);
        Assert.Equal(level, GameLogic.levelLocationNumber);
    }

    // runs frames until the condition holds (fails after max frames)
    static void Until(Func<bool> condition, int max)
    {
        for (int i = 0; i < max && !condition(); i++) Host.Frame();
        // The condition is checked once more after the loop, so the failure carries the screen
        // dump.
        Assert.True(condition(), "not reached:\n" + ShowScreen.Show());
    }

    static bool Shows(IF_MENU_ID id)
    {
        // && binds tighter than ||: the menu matches either as the active screen or as the popup.
        return IF_Menu.active != null && IF_Menu.active.id == id || IF_Menu.activePopup != null && IF_Menu.activePopup.id == id;
    }

    // a touch on a point of the world (the interface's camera looks at the origin)
    static void TapAt(Vector3 world)
    {
        // The origin is the screen centre. World (0.8, 0) at 0.008 a pixel is 100 pixels right of
        // centre.
        Vector2 p = (Vector2)world / InputManager.pixelSize + InputManager.dimentions * 0.5f;
        Host.Tap(p.x, p.y);
        Host.Frames(3);
    }

    // the level ends as the last wave's end does (Enemies.KillCarrot, the bosses)
    static void Win()
    {
        // Win ends the level without playing the waves out.
        Enemies.StartWin();
        GameLogic.GameOver(true);
        Until(() => Shows(IF_MENU_ID.END_LEVEL_WIN), 200);
    }

    static T Wait<T>(int max) where T : Component
    {
        Until(() => UnityEngine.Object.FindObjectOfType<T>() != null, max);
        // The object is found again after the wait, as the loop does not keep it.
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    // plays on at 20 frames a second until the first T comes
    static T Come<T>() where T : Component
    {
        // 0.05 s a frame is 20 frames a second, so 600 frames are 30 seconds of play.
        Host.deltaTime = 0.05f;
        return Wait<T>(600);
    }

    // J5: left alone, the zombies take the seeds; a drag aims the plant and it fires; the waves beaten: the win screen counts the stars, the next level opens on the map
    [Fact]
    public void ALevelIsPlayedToTheWinAndOpensTheNextLevel()
    {
        Start(0);
        Host.deltaTime = 0.05f;
        // The beds start at 6, and 1200 frames are 60 seconds.
        Until(() => Fertilizer.GetCount() < 6, 1200);

        Start(0);
        // The plant in cell (1, 2) is grabbed 0.4 above the cell's bottom.
        Vector2 plant = PathClass.XYToCellBottom(1, 2) + Vector3.up * 0.4f;
        Vector2 from = plant / InputManager.pixelSize + InputManager.dimentions * 0.5f;
        // Dragged 500 right and 100 up over 20 steps, it fires.
        Host.Drag(from.x, from.y, from.x + 500, from.y + 100, 20);
        Until(() => UnityEngine.Object.FindObjectOfType<BaseAmmo>() != null, 120);

        Host.deltaTime = 0.05f;
        // 2000 frames are 100 seconds of play.
        Until(() => Shows(IF_MENU_ID.END_LEVEL_WIN), 2000);
        Assert.True(APvDZ_Progress.GetLevelPoints(0, 0) > 0);
        Assert.Contains("Mission 1", ShowScreen.Texts());
        WinLoseAnimation result = Iface.GetComponentsInChildren<WinLoseAnimation>(false).Single();
        // The score counts up on screen; the wait is for it to reach the stored points.
        Until(() => result.levelResultText[0].text.EndsWith(" : " + APvDZ_Progress.GetLevelPoints(0, 0)), 400);
        Assert.True(result.stars[0].fill >= 1f);

        // GAMEOVER_LEVEL 1 goes back to the map.
        Game.Tap(IF_ACTION.GAMEOVER_LEVEL, 1);
        Until(() => UnityEngine.Object.FindObjectOfType<InterfaceLogicMainMenu>() != null, 100);
        Assert.False(GameLogic.inGame);
        IF_Interface.Click(IF_ACTION.LEVEL_START, 1);
        Assert.True(Shows(IF_MENU_ID.INGAME));
        Assert.Empty(Host.errors);
    }

    // J6: a boss that gets away on its early level ends the level as a win; killed on its last level it earns its achievement
    [Fact]
    public void ABossLevelEndsWhenTheBossRetiresOrDies()
    {
        Start(9);
        Assert.True(Enemies.bossHealthPercent >= 1f);
        Enemies.ApplyDamageBoss(1000f);
        Until(() => Shows(IF_MENU_ID.END_LEVEL_WIN), 400);
        Assert.True(APvDZ_Progress.GetLevelPoints(0, 9) > 0);
        // Killed on level 9, the boss gives no CAPTAIN progress.
        Assert.Equal(0f, APvDZ_Progress.GetAchievementProgress((int)ACHIEVEMENT.CAPTAIN));

        Start(29);
        Enemies.ApplyDamageBoss(1000f);
        Until(() => Shows(GameMenus.GOT_ACHIEVEMENT), 400);
        // The achievement popup's first button carries the achievement id.
        Assert.Equal(ACHIEVEMENT.CAPTAIN, (ACHIEVEMENT)Iface.socialButton[0].value);
        Game.Tap(IF_ACTION.MIX_ACHIEVEMENTS_BACK);
        Assert.True(Shows(IF_MENU_ID.END_LEVEL_WIN));

        // Dracula is hurt by the carrot bombs that reach him, and dies on his last level
        Start(59);
        CarrotBombNew bomb = Come<CarrotBombNew>();
        // A destroyed Unity object compares equal to null, so this waits for the bomb to go.
        Until(() => bomb == null, 600);
        Assert.True(Enemies.bossHealthPercent < 1f);
        Enemies.ApplyDamageBoss(1000f);
        Until(() => Shows(GameMenus.GOT_ACHIEVEMENT), 400);
        Assert.Equal(ACHIEVEMENT.DRACULA, (ACHIEVEMENT)Iface.socialButton[0].value);
        Assert.Empty(Host.errors);

        // Dyson's special attack comes now and then: his first step to the next cell goes without it
        Start(74);
        Dyson dyson = Come<Dyson>();
        bool special = false;
        // |= keeps any frame where "spc" played, and | evaluates both sides every frame. The loop
        // stops at the first "jump_start".
        Until(() => (special |= dyson.anim["spc"].enabled) | dyson.anim["jump_start"].enabled, 800);
        Assert.False(special);
    }

    // J7: parachuted boxes count only when shot by their own plant; enough of them win the level
    [Fact]
    public void AGourmetLevelCountsItsBoxes()
    {
        Start(71);
        AeroEnemy box = Come<AeroEnemy>();
        // Of the six ammo ids, this one is not the box's own, so the hit must not count.
        BaseAmmo.ammo = (box._id + 1) % 6;
        box.ApplyDamage(10f);
        Assert.Equal(0f, GameLogic.currentBoxPoints);
        while (!GameLogic.isEnd)
        {
            // Wait fails the test if no box comes within 400 frames.
            box = Wait<AeroEnemy>(400);
            BaseAmmo.ammo = box._id;
            box.ApplyDamage(10f);
            Host.Frame();
        }
        Assert.True(GameLogic.currentBoxPoints >= GameLogic.boxPoints);
        Until(() => Shows(IF_MENU_ID.END_LEVEL_WIN), 200);
        Assert.Empty(Host.errors);
    }

    // J8: taps during play: the bonus parachute drops its bonus, the bonus is taken; the good pilot drops a bomb
    [Fact]
    public void TapsOnTheBonusAndTheGoodPilotDoTheirWork()
    {
        Start(0);
        Aerobox box = Come<Aerobox>();
        Host.Frames(20);
        TapAt(box.transform.position);
        // The tapped box is destroyed (Unity's null).
        Assert.True(box == null);
        Bonus bonus = Wait<Bonus>(10);
        Until(() => bonus.transform.position.y < 2f, 200);
        // A tap 0.4 character sizes to the right misses the bonus, which must stay.
        TapAt(bonus.transform.position + Vector3.right * 0.4f * CONST.CHARACTER_SIZE_MULTIPLIER);
        Assert.True(bonus != null);
        TapAt(bonus.transform.position);
        Until(() => bonus == null, 10);
        Assert.True(APvDZ_Progress.GetAchievementProgress((int)ACHIEVEMENT.BONUS) > 0f);
        // the earthquake bonus lights its button; a shake of the device drops the rocks, not while paused
        Assert.True(ShowScreen.Buttons().Single(b => b.action == IF_ACTION.NONE.ToString()).disabled);
        // One frame at 3 up is a shake; then the device is back at rest, (0, 0, -1).
        void Shake() { Input.acceleration = Vector3.up * 3f; Host.Frame(); Input.acceleration = new Vector3(0f, 0f, -1f); }
        GameLogic.TakeBonus(BONUS_TYPE.EARTHQUAKE);
        // Paused (GAMEOVER 0), a shake leaves the earthquake ready; resumed (GAMEOVER 1), it drops
        // the rocks.
        Game.Tap(IF_ACTION.GAMEOVER, 0);
        Shake();
        Assert.True(Bonuses.canShake);
        Game.Tap(IF_ACTION.GAMEOVER, 1);
        Shake();
        Assert.False(Bonuses.canShake);
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<RockAmmo>());

        Start(7);
        GoodPilotBase pilot = Come<GoodPilotBase>();
        // The pilot must be within 3 units of the centre to be on screen for the tap.
        Until(() => Mathf.Abs(pilot.transform.position.x) < 3f, 200);
        TapAt(pilot.transform.position + Vector3.up * 0.2f);
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<PilotAmmo>());
        Assert.Empty(Host.errors);
    }

    // J8: taps on the enemies: the bird in its trick falls, the frog eats a zombie and spits a bonus, a lit wick blows up the kamikaze and the pyrotechnist
    [Fact]
    public void TapsOnTheBirdTheFrogAndTheWicksDoTheirWork()
    {
        Start(68);
        SturdyFellow bird = Come<SturdyFellow>();
        Until(() => bird.anim["spc_loop"].enabled, 600);
        TapAt(bird.GetCollider().center);
        Assert.False(bird.anim["spc_loop"].enabled);
        Until(() => bird == null, 100);
        Frog frog = Wait<Frog>(600);
        Until(() => frog.anim["idle"].enabled || frog.anim["idle2"].enabled || frog.anim["idle3"].enabled, 100);
        // Prey is taken before the tap, so exactly one must stop being edible: the one eaten.
        // Single throws otherwise.
        BaseEnemy[] prey = BaseEnemy.all.Where(e => e.CanEat()).ToArray();
        // The tap lands half a cell above the frog's position.
        TapAt(frog.transform.position + Vector3.up * 0.5f * CONST.CELL_SIZE.y);
        BaseEnemy eaten = prey.Single(e => !e.CanEat());
        Until(() => eaten == null, 100);
        Wait<Bonus>(100);
        // a zombie burnt to no health left is no prey
        BaseEnemy burnt = BaseEnemy.all.First(e => e.CanEat());
        // Damage equal to its health leaves none.
        burnt.ApplyDamage(burnt.health, true);
        Assert.False(burnt.CanEat());
        Assert.Empty(Host.errors);

        Start(13);
        Kamikaze kamikaze = Come<Kamikaze>();
        // One frame lets the wick's Start run before MustFire.
        Host.Frame();
        // (after the wick's Start) lit as a new enemy's first sight does (JumpEnemy.StartMoveInCell), it shows its hint, and takes a tap when it has burnt a while
        kamikaze.wick.MustFire();
        Until(() => Iface.hints[5].IsActive(), 200);
        // The wick takes a tap only after burning a while.
        Host.Frames(20);
        TapAt(kamikaze.wick.center.position);
        Assert.True(kamikaze == null);
        Assert.Empty(Host.errors);

        Start(41);
        Until(() => Shows(IF_MENU_ID.WEAPON_UPGRADE), 400);
        // Level 41 opens with the weapon upgrade; GAMEOVER 1 closes it and play goes on.
        Game.Tap(IF_ACTION.GAMEOVER, 1);
        // its first sight lights the wick (JumpEnemy.StartMoveInCell)
        Pyrotechnist pyro = Come<Pyrotechnist>();
        Until(() => pyro.WickEnabled(), 600);
        TapAt(pyro.GetComponentsInChildren<PyrotechnistWick>(false)[0].transform.position);
        Assert.True(pyro.fire.emit);
        Until(() => pyro == null, 100);
        Assert.Empty(Host.errors);
    }

    // J9: the carrot bomber drops a box that walks to a plant and gives it a gadget
    [Fact]
    public void ACarrotBoxReachingItsGoalGivesAGadget()
    {
        Start(36);
        Come<CarrotBox>();
        Until(() => CarrotBox.takenBox.Count > 0, 2000);
        Assert.Equal(CARROT_BOX_TYPE.GADGET, CarrotBox.takenBox[0]);
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<BasePlant>(), p => p.glow != null && p.glow.name.StartsWith("Gadget1"));
        Assert.Empty(Host.errors);
    }

    // J10: a power-up uses a charge; with none left the game pauses and offers to buy
    [Fact]
    public void APowerUpUsesAChargeAndOffersToBuyWhenNoneIsLeft()
    {
        Start(20, () => Upgrade.AddSpec(SpecialButton.FIRS_AID, 2));
        SpecialButton firstAid = Iface.specButton[0];
        // One bed is knocked out so the first aid has something to restore to 6.
        Fertilizer.MakeDamage(0);
        Host.Frames(2);
        // The tap point is the button's position plus GetCenter in x, minus it in y.
        TapAt(new Vector3(firstAid.transform.position.x + firstAid.GetCenter().x, firstAid.transform.position.y - firstAid.GetCenter().y));
        Assert.Equal(0, Upgrade.GetSpec(SpecialButton.FIRS_AID));
        Until(() => Fertilizer.GetCount() == 6, 120);

        Fertilizer.MakeDamage(0);
        Host.Frames(2);
        // Click presses the button directly, passing the spec id as value.
        IF_Interface.Click(IF_ACTION.LEVEL_LOCATION_UPGRADE_SPEC, SpecialButton.FIRS_AID);
        Assert.True(Shows(GameMenus.NEED_SPEC));
        Assert.True(GameLogic.isPause);
        // The price is shown with "☭" after it.
        Assert.Equal(CONST.PRICE_SPEC[0] + "☭", Iface.needSpecPrice[0].text);
        // no coins for it: closing the offer of coins goes on with the level
        Game.Tap(IF_ACTION.SHOP_NEED_SPEC, 0);
        Assert.True(Shows(IF_MENU_ID.SCREEN_NOT_ENOUGH));
        Game.Tap(IF_ACTION.OFFERPAL_SHOW_FULL_SCREEN_CLOSE);
        Assert.True(Shows(IF_MENU_ID.IN_GAME) && !GameLogic.isPause);
        Assert.Empty(Host.errors);
    }

    // J10, J11: the tutorial of 1-17 lends two first aids: a tap uses a lent one, the win keeps the one left
    [Fact]
    public void TheTutorialsLentPowerUpsAreUsedFirstAndKept()
    {
        // Level 16 is the 17th, shown as 1-17.
        Start(16);
        SpecialButton firstAid = Iface.specButton[0];
        Until(() => firstAid.specHint.IsActive(), 600);
        TapAt(new Vector3(firstAid.transform.position.x + firstAid.GetCenter().x, firstAid.transform.position.y - firstAid.GetCenter().y));
        Assert.False(Shows(GameMenus.NEED_SPEC));
        Assert.Equal(6, Fertilizer.GetCount());
        Win();
        Assert.Equal(1, Upgrade.GetSpec(SpecialButton.FIRS_AID));
        Assert.Empty(Host.errors);
    }

    // J11: the first level shows its hint when the first zombie comes, for a while
    [Fact]
    public void TheFirstLevelShowsItsHint()
    {
        Start(0);
        Until(() => Iface.hints[0].IsActive(), 600);
        Assert.DoesNotContain(Iface.hints.Skip(1), h => h.IsActive());
        Until(() => !Iface.hints[0].IsActive(), 400);
        Assert.Empty(Host.errors);
    }

    // J12: pause stops the play, resume goes on, restart asks and starts again, quit asks and goes to the map
    [Fact]
    public void PauseResumeRestartAndQuitToTheMap()
    {
        Start(0);
        Host.Frames(120);
        Game.Tap(IF_ACTION.GAMEOVER, 0);
        Assert.True(Shows(IF_MENU_ID.PAUSE) && GameLogic.isPause);
        // While paused, 60 frames must not move the first enemy.
        Vector3 zombie = BaseEnemy.all[0].transform.position;
        Host.Frames(60);
        Assert.Equal(zombie, BaseEnemy.all[0].transform.position);
        Game.Tap(IF_ACTION.GAMEOVER, 1);
        Assert.True(Shows(IF_MENU_ID.IN_GAME) && !GameLogic.isPause);
        // the app losing focus pauses the same way
        Host.Pause(true);
        Assert.True(Shows(IF_MENU_ID.PAUSE) && GameLogic.isPause);
        Game.Tap(IF_ACTION.GAMEOVER, 1);

        // A bed is knocked out first, so the restart is seen to restore all 6.
        Fertilizer.MakeDamage(0);
        Game.Tap(IF_ACTION.GAMEOVER, 0);
        // 100 asks to restart, 0 confirms; 101 asks to quit.
        Game.Tap(IF_ACTION.MIX_LEVEL_START, 100);
        Assert.True(Shows(GameMenus.RESTART));
        Assert.Equal(LocalizedTexts.values[26].values[0], Iface.restartLabel.text);
        Game.Tap(IF_ACTION.MIX_LEVEL_START, 0);
        Assert.True(GameLogic.isStartingLevel);
        Until(() => Shows(IF_MENU_ID.IN_GAME), 100);
        Assert.Equal(6, Fertilizer.GetCount());

        Game.Tap(IF_ACTION.GAMEOVER, 0);
        Game.Tap(IF_ACTION.MIX_LEVEL_START, 101);
        Assert.True(Shows(GameMenus.EXIT));
        Game.Tap(IF_ACTION.MIX_LEVEL_TO_MENU, 0);
        Until(() => UnityEngine.Object.FindObjectOfType<InterfaceLogicMainMenu>() != null, 100);
        Assert.False(GameLogic.inGame);
        Assert.Empty(Host.errors);
    }

    // J14: out of lives, Restart offers them; bought, the level starts again
    [Fact]
    public void RestartWithoutLivesSellsThemAndStartsAgain()
    {
        // The coins are exactly the lives' price, and lives are spent after Start so the level
        // could begin.
        Start(0, () => Upgrade.AddCoins(CONST.PRICE_SPEC[7]));
        for (int i = 0; i < CONST.MAX_LIFE_COUNT; i++) Upgrade.SpendLife();
        Game.Tap(IF_ACTION.GAMEOVER, 0);
        Game.Tap(IF_ACTION.MIX_LEVEL_START, 100);
        Game.Tap(IF_ACTION.MIX_LEVEL_START, 0);
        Assert.True(Shows(IF_MENU_ID.MIX_NO_LIFE));
        Game.Tap(IF_ACTION.SHOP_SPEC, 7);
        Assert.Equal(CONST.MAX_LIFE_COUNT, Upgrade.GetLifes());
        Until(() => Shows(IF_MENU_ID.IN_GAME) && IF_Menu.activePopup == null && !GameLogic.isPause, 100);
        Assert.Empty(Host.errors);
    }

    // J13: "save me" without the coins: closing the offer of coins, or the store's failure, gives the level up as lost
    [Fact]
    public void SaveMeWithoutCoinsGivesTheLevelUp()
    {
        foreach (IF_ACTION answer in new[] { IF_ACTION.OFFERPAL_SHOW_FULL_SCREEN_CLOSE, IF_ACTION.BUY_NOT_ENOUGH })
        {
            Start(0);
            // Six hits alternating beds 0 and 1 take all six beds.
            for (int i = 0; i < 6; i++) Fertilizer.MakeDamage((byte)(i % 2));
            Host.Frames(10);
            Game.Tap(IF_ACTION.GAMEOVER, 3);
            Game.Tap(answer);
            // The store's failure needs one more answer before the level is lost.
            if (answer == IF_ACTION.BUY_NOT_ENOUGH) Game.Tap(IF_ACTION.RESUME, 2);
            Until(() => Shows(IF_MENU_ID.END_LEVEL_LOSE), 200);
            Assert.True(GameLogic.isLose);
            Assert.Equal(0, APvDZ_Progress.GetLevelPoints(0, 0));
        }
        Assert.Empty(Host.errors);
    }

    // J15 in a level: the win screen's shop sells for coins, and back from the shop the purchase returned to is the win screen
    [Fact]
    public void TheLevelsShopSellsAndGoesBackToTheWinScreen()
    {
        Start(0, () => Upgrade.AddCoins(CONST.PRICE_PLANT[0]));
        Win();
        Game.Tap(IF_ACTION.SHOP, 0);
        Assert.True(Shows(IF_MENU_ID.MIX_LEVEL_TO_SHOP_PLANT));
        Game.Tap(IF_ACTION.NONE);
        Game.Tap(IF_ACTION.SHOP_PLANT, 0);
        Assert.Equal(1, Upgrade.GetValue(UPGRADE_ENTITY.SUNFLOWER));
        Game.Tap(IF_ACTION.NONE);
        Game.Tap(IF_ACTION.GO_TO_MENU);
        Assert.True(Shows(IF_MENU_ID.END_LEVEL_WIN));
        Assert.Empty(Host.errors);
    }

    // J21: an achievement got in play shows its icon; posting it without internet says so and goes back
    [Fact]
    public void AnAchievementGotInPlayShowsAndItsPostNeedsTheInternet()
    {
        Start(1);
        APvDZ_Progress.IncParam(ACHIEVEMENT.TOMATO);
        Enemies.StartWin();
        GameLogic.GameOver(true);
        Until(() => Shows(GameMenus.GOT_ACHIEVEMENT), 200);
        Game.Tap(IF_ACTION.MIX_POSTING_FACEBOOK);
        Assert.True(Shows(IF_MENU_ID.C11_INTERNET_PROBLEM));
        Game.Tap(IF_ACTION.BACK);
        Game.Tap(IF_ACTION.MIX_ACHIEVEMENTS_BACK);
        Assert.True(Shows(IF_MENU_ID.END_LEVEL_WIN));
        Assert.Empty(Host.errors);
    }

    // J13: the beds lost: "save me" for coins restores them and play goes on; lost again and the countdown runs out: the lose screen
    [Fact]
    public void SaveMeForCoinsThenTheCountdownEndsOnTheLoseScreen()
    {
        // Exactly one "save me", so it must leave 0 coins.
        Start(0, () => Upgrade.AddCoins(CONST.ADDITIONAL_LIFE_PRICE));
        for (int i = 0; i < 6; i++) Fertilizer.MakeDamage((byte)(i % 2));
        Host.Frames(10);
        Assert.True(Shows(IF_MENU_ID.ADDITIONAL_LIFE) && GameLogic.isPause);
        Game.Tap(IF_ACTION.GAMEOVER, 3);
        Assert.Equal(0, Upgrade.GetCoins());
        Assert.True(Shows(IF_MENU_ID.IN_GAME) && !GameLogic.isPause);
        // 240 frames on, the beds are all still there.
        Host.Frames(240);
        Assert.Equal(6, Fertilizer.GetCount());

        for (int i = 0; i < 6; i++) Fertilizer.MakeDamage((byte)(i % 2));
        Host.Frames(10);
        Assert.True(Shows(IF_MENU_ID.ADDITIONAL_LIFE));
        // The countdown is counted as 60 frames a second, with 10 frames to spare.
        Host.Frames((int)(CONST.ADDITIONAL_LIFE_TIME * 60) + 10);
        Assert.True(GameLogic.isLose);
        Until(() => Shows(IF_MENU_ID.END_LEVEL_LOSE), 200);
        Assert.Equal(0, APvDZ_Progress.GetLevelPoints(0, 0));
        Assert.Empty(Host.errors);
    }

    // J18: the laboratory upgrades its plant for the level, then offers to keep it after the win
    [Fact]
    public void TheLaboratoryUpgradeIsLentThenSold()
    {
        // The level where the laboratory lends the sunflower upgrade.
        int level = CONST.TEMP_UPGRADE_LEVEL[(int)UPGRADE_ENTITY.SUNFLOWER];
        Start(level, () => Upgrade.AddCoins(CONST.PRICE_PLANT[0] + CONST.PRICE_PLANT[8]));
        Until(() => Shows(IF_MENU_ID.WEAPON_UPGRADE), 400);
        Assert.True(GameLogic.isPause);
        // Lent for the level, the sunflower reads 2.
        Assert.Equal(2, Upgrade.GetValue(UPGRADE_ENTITY.SUNFLOWER));
        Game.Tap(IF_ACTION.GAMEOVER, 1);
        Assert.False(GameLogic.isPause);

        Win();
        Game.Tap(IF_ACTION.GAMEOVER_LEVEL, 1);
        Assert.True(Shows(IF_MENU_ID.WIN_UPGRADE_PLANT));
        // The price offered is PRICE_PLANT[0] + PRICE_PLANT[8], the coins given.
        Assert.Equal((CONST.PRICE_PLANT[0] + CONST.PRICE_PLANT[8]) + "☭", Iface.tempUpgradePrice.text);
        Game.Tap(IF_ACTION.SHOP_PLANT, 333);
        // Bought, the upgrade is stored at 2.
        Assert.Equal(2, PlayerPrefs.GetInt("apvdz_upgrade_" + (int)UPGRADE_ENTITY.SUNFLOWER));
        Assert.Empty(Host.errors);
    }

    // J19: after some wins the end of a level offers a plant upgrade for the next one
    [Fact]
    public void AfterSomeWinsTheLevelEndOffersAnUpgrade()
    {
        // The win count is set in prefs, before the level starts.
        Start(12, () => InterfaceLogicInGame.winCount = 3);
        Win();
        Game.Tap(IF_ACTION.GAMEOVER_LEVEL, 1);
        Assert.True(Shows(IF_MENU_ID.C08_LOSE_TRY_OFFER));
        Assert.True(Iface.offerCaption[0].renderer.enabled);
        Assert.Contains(ShopDesc.list[2].offerName.values[0], Iface.offerText.text);
        Assert.Equal(IF_MENU_ID.MIX_LEVEL_TO_SHOP_PLANT, Iface.offerButton.menuID);
        Assert.Equal(LocalizedTexts.values[(int)TEXT_ID.SHOPPING_TIME].values[0], ((IF_Text)Iface.offerCaption[0]).text);
        // its close waits out a countdown
        Assert.False(Iface.offerClose[0].gameObject.activeSelf);
        // 300 frames are enough for the close's countdown.
        Host.Frames(300);
        Assert.True(Iface.offerClose[0].gameObject.activeSelf);
        Assert.Empty(Host.errors);

        // with only first aid open, it is offered, and the offer's shop opens its line
        Start(12, () => { InterfaceLogicInGame.winCount = 3; Upgrade.SetValue(UPGRADE_ENTITY.TOMATO, 1); Upgrade.SetValue(UPGRADE_ENTITY.PUMPKIN, 1); Upgrade.AddSpec(SpecialButton.FIRS_AID, 1); });
        Win();
        Game.Tap(IF_ACTION.GAMEOVER_LEVEL, 1);
        Assert.Contains(ShopDesc.list[14].offerName.values[0], Iface.offerText.text);
        Game.Tap(IF_ACTION.SHOP);
        Assert.True(Shows(IF_MENU_ID.MIX_LEVEL_TO_SHOP_LEVEL));
        // The shop's second list marks one line, and its index is 7.
        Assert.Equal(7, Iface.containerShop[1].list.Single(b => b.isSmall > 0.5f).index);
        Assert.Empty(Host.errors);

        // offers begin once level 7 is passed
        Start(7, () => InterfaceLogicInGame.winCount = 3);
        Win();
        Game.Tap(IF_ACTION.GAMEOVER_LEVEL, 1);
        Assert.True(Shows(IF_MENU_ID.C08_LOSE_TRY_OFFER));
    }

    // J26: a win on a set level asks to rate the game; "yes" opens the review page
    [Fact]
    public void TheRatePromptAfterASetLevelOpensTheReview()
    {
        // The review level numbers count from 1; Start counts from 0.
        int level = APvDZ_Platform.review_level_numbers[0] - 1;
        Start(level);
        Enemies.ApplyDamageBoss(1000f);
        Until(() => Shows(GameMenus.GOT_ACHIEVEMENT) || Shows(IF_MENU_ID.END_LEVEL_WIN), 400);
        // A boss level may show its achievement first; that popup is closed before the rating
        // prompt.
        if (Shows(GameMenus.GOT_ACHIEVEMENT)) Game.Tap(IF_ACTION.MIX_ACHIEVEMENTS_BACK);
        Until(() => AMAlerts.pendingCount > 0, 400);
        AMAlerts.Press(1);
        Assert.Contains(APvDZ_Platform.review_link, Host.openedUrls);
        Assert.Empty(Host.errors);
    }

    // J23: the intro level ends in the intro cut-scene, the last location's win in the final one; both return to the menu
    [Fact]
    public void TheIntroAndFinalCutScenesPlayAndReturnToTheMenu()
    {
        // Without the intro flag, the first play is the intro level, -31.
        Game.Boot();
        Game.Tap(IF_ACTION.CLICK_DEBUG, 0);
        Until(() => Shows(IF_MENU_ID.IN_GAME), 200);
        Assert.Equal(-31, GameLogic.levelLocationNumber);
        // The intro ends in its cut-scene even when lost.
        GameLogic.GameOver(false);
        Until(() => UnityEngine.Object.FindObjectOfType<CameraHorFOV>() != null, 300);
        Assert.Equal(1, PlayerPrefs.GetInt("was_intro"));
        Until(() => Shows(IF_MENU_ID.GUI_SHOP_COIN), 600);
        Game.Tap(IF_ACTION.PLAY);
        Until(() => UnityEngine.Object.FindObjectOfType<InterfaceLogicMainMenu>() != null, 200);
        // the map (WOOD) opens its hole, clears the flag and opens the first level's briefing (LocationsContainer.Hole)
        Until(() => Shows(IF_MENU_ID.INGAME), 200);
        Assert.False(CameraHorFOV.needAnim);

        // 90 is the first level of location 3 (90 / 30), with three locations unlocked.
        Start(90);
        Enemies.ApplyDamageBoss(10000f);
        Until(() => UnityEngine.Object.FindObjectOfType<CameraHorFOV>() != null, 600);
        Assert.Equal(Vector3.zero, Iface.donateButton.position);
        Until(() => Shows(IF_MENU_ID.GUI_SHOP_COIN), 700);
        // a donation comes back unpaid: the coin shop, and back to the donation
        Game.Tap(IF_ACTION.PURCHASE_COIN, 0);
        Game.Tap(IF_ACTION.CHANGE_BACK_ACTION);
        Assert.True(Shows(IF_MENU_ID.SHOP_COIN));
        Game.Tap(IF_ACTION.GO_TO_MENU);
        Game.Tap(IF_ACTION.PLAY);
        Until(() => UnityEngine.Object.FindObjectOfType<InterfaceLogicMainMenu>() != null, 200);
        // Within 10 frames the map must show the level loader.
        Until(() => Shows(IF_MENU_ID.LOAD_LEVEL), 10);
        Assert.Contains(ShowScreen.Buttons(), b => b.action == IF_ACTION.LEVEL_START.ToString());
        Assert.Empty(Host.errors);
    }
}
