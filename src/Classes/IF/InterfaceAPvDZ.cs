/*
 * Drives the on-screen interface: the level progress bar with its wave marks, the boss icon, the
 * carrot counter, timed tutorial hints, the shop's back buttons, and the popups that offer a
 * missing power-up or announce an achievement. Init(Vector2) hides every hint at setup, and
 * Init(float[]) prepares each level and resets the bar to 0. SetHint and Update share _hint and
 * _hintTime, so only one hint is visible at a time and its countdown runs only while GameLogic is
 * not paused. ShowNeedSpec pauses the game, and AfterUpgrade unpauses it once for each power-up
 * hint it closes.
 */
using System;
using UnityEngine;

public class InterfaceAPvDZ : IF_Interface
{
    public static bool isAsia;

    public Action<int> choiceCallback;

    // main menu, map and briefing
    public LocationsContainer locationsContainer;
    public BriefingCamera briefing;
    public IF_Text[] levelDescription;
    public IF_Text unlockLabel;
    public IF_Text unlockCaption;
    public IF_ContainerAchievement achievementContainer;
    public DiscountMB discount;
    public IF_ImageMulti1x1[] soundIcon;

    // final cut-scene
    public Transform donateButton;
    public IF_Text loadingText;

    // in game
    public IF_Image3x1 progressBar;
    public IF_ElementVisible[] waveMarks;
    public IF_ImageMulti1x1 bossIcon;
    public CarrotProgress carrotProgress;
    public HintBack[] hints;
    /// <summary>
    /// Seconds a hint stays visible after SetHint; paused time does not count.
    /// </summary>
    public float hintTime = 5f;
    public IF_Text restartLabel;
    public IF_Text exitLabel;
    public IF_Text tempUpgradePrice;

    // power-up offer when none is left
    public IF_Menu needSpecMenu;
    public IF_ImageMulti1x1 needSpecIcon;
    public IF_ButtonColor1x1[] needSpecBuy;
    public IF_Text[] needSpecPrice;

    // got achievement
    public IF_Menu achievementMenu;
    public IF_ImageMulti1x1 achievementIcon;
    public IF_Text[] achievementText;
    public IF_ButtonColor1x1[] socialButton;

    // post-level offer
    public IF_ElementVisible[] offerCaption;
    public IF_Text offerText;
    public IF_ImageMulti1x1 offerIcon;
    public IF_ButtonColor1x1 offerButton;
    public IF_ButtonColor1x1[] offerClose;

    // shop
    public IF_ContainerShop[] containerShop;
    public IF_ButtonColor1x1[] shopBack;
    public IF_ButtonColor1x1[] gameBack;
    public IF_ButtonColor1x1 shopLifeClose;
    public IF_ButtonColor1x1 shopLifeVideo;
    public IF_Text notEnoughText;
    public IF_ButtonColor1x1 notEnoughBuy;
    public IF_ButtonColor1x1 notEnoughClose;
    public IF_Text[] successText;
    public IF_ImageMulti1x1[] successIcon;
    public IF_ButtonColor1x1 successBack;
    public IF_Text[] failTexts;
    public IF_ButtonColor1x1 failBack;

    /// <summary>
    /// The hint on screen now, or null.
    /// </summary>
    private HintBack _hint;
    private float _hintTime;

    public override void Init(Vector2 size)
    {
        base.Init(size);
        // Both hint sets start hidden, so nothing shows until SetHint or power-up code turns one
        // on.
        foreach(HintBack hint in hints)
            hint.SetVisible(false);
        foreach(HintBack hint in specHint)
            hint.SetVisible(false);
    }

    public override void Start()
    {
        base.Start();
        // Runs after base.Start so the icons match the sound setting from the start.
        SetSoundIcons();
    }

    public void Update()
    {
        // The countdown sits inside the condition, so thanks to short-circuiting it only runs
        // while a hint is shown and the game is unpaused. With hintTime 5 at 60 frames per second,
        // the hint hides after about 300 unpaused frames.
        if(_hint != null && !GameLogic.isPause && (_hintTime -= Time.deltaTime) <= 0)
        {
            _hint.SetVisible(false);
            _hint = null;
        }
    }

    /// <summary>
    /// Level start: marks the waves on the progress bar (times of the waves, the last one is the level time) and sets the carrot counter
    /// </summary>
    public void Init(float[] waves)
    {
        for(int i = 0; i < waveMarks.Length; i++)
        {
            // The last entry of waves is the level time, not a wave, so mark i is shown only when
            // i < waves.Length - 1. Example: waves {20, 40, 60} on a bar 300 wide puts marks 0 and
            // 1 at x = 100 and 200 and hides the rest.
            waveMarks[i].renderer.enabled = i < waves.Length - 1;
            if(i < waves.Length - 1)
                waveMarks[i].transform.localPosition = Vector3.right * progressBar.size.x * waves[i] / waves[waves.Length - 1];
        }
        SetProgress(0);

        int carrots = 0;
        // Carrot appearances are counted only when a carrot kill count is set; otherwise the
        // counter stays hidden.
        if(GameLogic.carrotKillCount > 0)
        {
            foreach(EnemyAppearance app in GameLogic.enemyAppearances)
            {
                if(app.enemyType == ENEMY_TYPE.CARROT)
                    carrots++;
            }
        }
        carrotProgress.gameObject.SetActive(carrots > 0);
        if(carrots > 0)
            carrotProgress.Init(carrots);
    }

    public override void SetProgress(float value)
    {
        // The value is clamped to 0..1, so 0.25 on a bar 300 wide gives width 75, and 1.5 gives
        // the full 300.
        progressBar.SetNewWidth(progressBar.size.x * Mathf.Clamp01(value), false);
    }

    public override void SetBoss(BOSS_TYPE bossType)
    {
        // The icon index is the enum value itself.
        bossIcon.SetIndex((int)bossType);
    }

    public void SetCarrotKillCount(bool kill)
    {
        carrotProgress.Mark(kill);
    }

    /// <summary>
    /// Shows the tutorial hint for a while, returns false when the hint can not be seen now
    /// </summary>
    public override bool SetHint(int index)
    {
        // Returns false, leaving the current hint alone, when the index is past the array or that
        // hint's object is inactive in the hierarchy.
        if(index >= hints.Length || !hints[index].gameObject.activeInHierarchy)
            return false;
        // A different hint is hidden first. Asking again for the same hint only restarts its
        // timer.
        if(_hint != null && _hint != hints[index])
            _hint.SetVisible(false);
        _hint = hints[index];
        _hint.SetVisible(true);
        _hintTime = hintTime;
        return true;
    }

    public override void AfterUpgrade()
    {
        foreach(IF_ContainerShop container in containerShop)
            container.AfterUpgrade();

        // the power-up hint (SpecialButton.AddExtra pauses the game) ends when the power-up is used
        for(int i = 0; i < 3; i++)
        {
            // Covers power-up hints 0 to 2. Each visible one is hidden and unpauses the game once.
            if(specHint[i].IsActive())
            {
                specHint[i].SetVisible(false);
                GameLogic.UnPause();
            }
        }
    }

    /// <summary>
    /// true: the shop's back buttons lead back to the game, false: back to the shop
    /// </summary>
    public void ChangeBack(bool toGame)
    {
        // Exactly one of the two button sets is active at a time.
        foreach(IF_ButtonColor1x1 button in shopBack)
            button.gameObject.SetActive(!toGame);
        foreach(IF_ButtonColor1x1 button in gameBack)
            button.gameObject.SetActive(toGame);
    }

    /// <summary>
    /// No power-up left: pauses the game and offers to buy it (0 - first aid, 1 - untouchable, 2 - annihilation)
    /// </summary>
    public void ShowNeedSpec(int spec)
    {
        GameLogic.Pause();
        needSpecIcon.SetIndex(spec);
        for(int i = 0; i < needSpecBuy.Length; i++)
        {
            // Each power-up has two buy options at consecutive indices of CONST.PRICE_SPEC, so
            // spec 1 gives buttons the values 2 and 3 and their prices. needSpecPrice needs at
            // least as many entries as needSpecBuy.
            needSpecBuy[i].value = spec * 2 + i;
            needSpecPrice[i].SetText(CONST.PRICE_SPEC[spec * 2 + i].ToString() + "☭");
        }
        IF_Menu.Activate(needSpecMenu.id, true);
    }

    public override void ShowGotAchievement()
    {
        // Takes the oldest queued achievement and removes it, so each call shows the next one. The
        // queue must not be empty.
        ACHIEVEMENT id = APvDZ_Progress.newAchievements[0];
        APvDZ_Progress.newAchievements.RemoveAt(0);

        string[] lines = AchievementDesc.list[(int)id].description[(int)Localization_APvDZ.language].Split('\n');
        achievementIcon.SetIndex(AchievementDesc.list[(int)id].iconIndex);
        achievementText[0].SetText(lines[0]);
        achievementText[1].SetText(lines.Length > 3 ? lines[3] + "\n" + lines[4] : lines[1] + "\n" + lines[2]);

        // Both social buttons carry the achievement id. Each one is disabled if the achievement
        // was already posted to that network.
        socialButton[0].value = socialButton[1].value = (int)id;
        socialButton[0].SetDisable(APvDZ_Progress.WasPostedFacebook(id));
        socialButton[1].SetDisable(APvDZ_Progress.WasPostedTwitter(id));
        IF_Menu.Activate(achievementMenu.id);
    }

    public bool ToggleSound()
    {
        SoundMusic.ToggleSound();
        SetSoundIcons();
        // Returns the new state after the icons have been updated.
        return SoundMusic.isOnSound;
    }

    private void SetSoundIcons()
    {
        foreach(IF_ImageMulti1x1 icon in soundIcon)
            icon.SetIndex(SoundMusic.isOnSound ? 0 : 1);
    }
}
