/*
 * Routes every menu click to its handler: level starts and scene loads, shop and purchase actions,
 * social posts, promo-code redemption and menu navigation. Awake subscribes _Click to the static
 * IF_Interface.Click event and the two Android prompt events, and OnDestroy removes them. _Click
 * logs each click to ApplicationStatistics, drops it while location or camera animations run, then
 * dispatches on the action; some branches call _Click again or raise IF_Interface.Click with a new
 * action. Menu music resumes from a static position and fades in over two seconds whenever the
 * component is enabled.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Prime31;

public class InterfaceLogicMainMenu : MonoBehaviour
{
    /// <summary>
    /// Background transform, rescaled in Start to the screen width and placed at the bottom edge of
    /// the camera view.
    /// </summary>
    public Transform back;
    /// <summary>
    /// Static, so the music position outlives this instance and a newly enabled menu resumes where
    /// the last one stopped.
    /// </summary>
    private static float _audioTime = 0;
    /// <summary>
    /// Fade-in progress; volume reaches 1 once this reaches 1.
    /// </summary>
    private float _fadeTime = 0;
    /// <summary>
    /// Menu recorded by GO_TO_SHOP and restored by GO_TO_MENU when a shop or the cant-load popup is
    /// closed.
    /// </summary>
    private IF_MENU_ID _backMenu;
    /// <summary>
    /// Static flags that block a second Facebook or Twitter post while one is in flight; cleared by
    /// the post callback or when the post fails to start.
    /// </summary>
    public static bool fPosting;
    public static bool tPosting;

    public void Start()
    {
        // Scales relative to a 1024-wide layout and a 0.01 pixel size; for example, width 2048
        // with pixelSize 0.01 doubles the scale.
        back.localScale *= InputManager.dimentions.x / 1024f * InputManager.pixelSize / 0.01f;
        back.position = - Vector3.up * Camera.main.orthographicSize;
    }
	
	public void Awake()
	{
		// Static events hold a reference to this instance, so OnDestroy must remove exactly these
		// three handlers.
		IF_Interface.Click                         += _Click;
		EtceteraAndroidManager.promptFinishedWithTextEvent += PromptFinishedWithTextEvent;
		EtceteraAndroidManager.promptCancelledEvent        += PromptCancelledEvent;
	}
	
    public void OnDestroy()
    {
        IF_Interface.Click                         -= _Click;
		EtceteraAndroidManager.promptFinishedWithTextEvent -= PromptFinishedWithTextEvent;
		EtceteraAndroidManager.promptCancelledEvent        -= PromptCancelledEvent;
    }

    public void OnEnable()
    {
        // Playback starts silent at the saved position; UpdateAudio raises the volume each frame.
        audio.volume = 0;
        audio.Play();
        audio.time = _audioTime;
        _fadeTime = 0;
    }

    public void OnDisable()
    {
        _audioTime = audio.time;
    }

    private void UpdateAudio()
    {
        if (_fadeTime < 1)
        {
            // Half of deltaTime per frame, so the fade takes about two seconds.
            _fadeTime += Time.deltaTime / 2f;
            audio.volume = Mathf.Min(_fadeTime, 1);
        }
    }

    /// <summary>
    /// Returns false from every branch that exits early and true when the switch reaches its end;
    /// the CLICK_FREE_GOLD and CLICK_WATCH_VIDEO branches return the result of a nested _Click.
    /// Every click is logged before any check, so even ignored clicks are counted.
    /// </summary>
    private bool _Click(IF_ACTION action, int value)
    {
        ApplicationStatistics.Click(action, value, IF_Menu.active     != null ? IF_Menu.active    .id                 : (IF_MENU_ID)(-1)
                                                 , GameLogic.levelLocationNumber);

        // Clicks are dropped while locations scroll on the levels screen with no popup open, or
        // while the camera animates; UNLOCK_NEXT_LOCATION sets needMove.
        if ((LocationsContainer.needMove && IF_Menu.active != null && IF_Menu.active.id == IF_MENU_ID.LEVELS && IF_Menu.activePopup == null) || CameraHorFOV.needAnim) return false; 

        InputManager.Interface.ClickSound();

        switch (action)
        {
            case IF_ACTION.BACK:
                ((InterfaceAPvDZ)InputManager.Interface).successBack.action = (IF_ACTION)(-1);
                IF_Menu.Activate(IF_MENU_ID.LOADING);
                Application.LoadLevelAsync("01_menu_logic");
                return false;

            case IF_ACTION.LEVEL_START:
                if (value >=  0)
                {
                    // Level 0 is always allowed; any other level needs points on the previous
                    // level and its location unlocked. For value 45: previous level is location
                    // 44/30 = 1, index 44%30 = 14, and location 45/30 = 1 must be unlocked.
                    if (value != 0 && (APvDZ_Progress.GetLevelPoints((value - 1) / 30, (value - 1) % 30) <= 0 || !Upgrade.WasLocationUnlocked(value/30))) return false;
                    // Level index in the location first, then the location: value 45 becomes level
                    // 15 of location 1.
                    GameLogic.SetLevelLocationNumber(value % 30, value / 30);
                    // Heading is the first line of the localized header text followed by the
                    // 1-based level number.
                    string header = LocalizedTexts.values[(int)TEXT_ID.WIN_LOSE_HEADER].values[(int)Localization_APvDZ.language].Split(new char[] { '\n' })[0] + (GameLogic.levelLocationNumber + 1).ToString();
                    foreach (var text in ((InterfaceAPvDZ)InputManager.Interface).levelNumber) text.SetText (header);
                    Singleton<RequestsServer>.Instance.GetScoresAndAvatars (false, false, null);
                    ((InterfaceAPvDZ)InputManager.Interface).briefing.Setup(AllBriefing.list[GameLogic.locationNumber, GameLogic.levelNumber]);
                    IF_Menu.Activate(IF_MENU_ID.INGAME, true);
                }
                else if (value == -1)
                {
                    // With no lives left, the life shop opens as a popup whose close button
                    // returns to INGAME; the video button is disabled when no rewarded video can
                    // be shown.
                    if (Upgrade.GetLifes() <= 0)
                    {
                        ((InterfaceAPvDZ)InputManager.Interface).shopLifeClose.menuID = IF_MENU_ID.INGAME;
                        ((InterfaceAPvDZ)InputManager.Interface).shopLifeClose.popup = true;
                        IF_Menu.Activate(IF_MENU_ID.SHOP_LIFE, true);
                        ApplicationStatistics.NoMoreLives("Start");
                        ((InterfaceAPvDZ)InputManager.Interface).shopLifeVideo.SetDisable(!RewardedVideo.canShow);
                        return false;
                    }
                    IF_Menu.Activate(IF_MENU_ID.LOADING);
                    // Clearing menuID before the async load, then loading the scene for the
                    // current location, such as "02_back_1" for location 1.
                    IF_Interface.menuID = (IF_MENU_ID)(-1);
                    Application.LoadLevelAsync("02_back_" + GameLogic.locationNumber);
                }
                else if (value == -2)
                {
                    // Value -2 starts the intro scene "02_back_3" with no level set, so the
                    // heading carries no number.
                    GameLogic.SetLevelLocationNumber(-1, -1);
                    string header = LocalizedTexts.values[(int)TEXT_ID.WIN_LOSE_HEADER].values[(int)Localization_APvDZ.language].Split(new char[] { '\n' })[0];
                    foreach (var text in ((InterfaceAPvDZ)InputManager.Interface).levelNumber) text.SetText (header);
                    IF_Menu.Activate(IF_MENU_ID.LOADING);
                    IF_Interface.menuID = (IF_MENU_ID)(-1);
                    Application.LoadLevelAsync("02_back_3");
                    return false;
                }
                return false;

            case IF_ACTION.UPLOAD_SCORES:
                switch (value)
                {
                    case 0:
                        Singleton<RequestsServer>.Instance.GetScoresAndAvatars(true, false, null);
                        break;
                    case 1:
                        SocialIntegrationBinding.FacebookInviteFriends(Singleton<RequestsServer>.Instance.InviteFriends);
                        break;
                    case 2:
                        Singleton<RequestsServer>.Instance.GetScoresAndAvatars(true, true, null);
                        break;
                }
                return false;

            case IF_ACTION.UPGRADE_BUY:
                // Value encodes three levels per upgrade entity: 7 sets entity 2 to level 1.
                // Negative values are ignored.
                if (value >= 0) Upgrade.SetValue((UPGRADE_ENTITY)(value / 3), (byte)(value % 3));
                break;

            case IF_ACTION.SOUND:
                FlurryBinding.LogEvent("Main_Menu_Sound");
                ApplicationStatistics.ToggleSound(((InterfaceAPvDZ)InputManager.Interface).ToggleSound());
                break;

            case IF_ACTION.PLAY_GAMESERVICES:
                if (!PlayGameServices.isSignedIn())
                {
                    PlayGameServices.authenticate();
                }
                else if (value == 0)
                {
                    PlayGameServices.showAchievements();
                }
                else
                {
                    PlayGameServices.showLeaderboard("LEADERBOARD_ID", GPGLeaderboardTimeScope.AllTime);
                }
                break;

            case IF_ACTION.GO_TO_SHOP:
                // Values above -100 are a real shop visit; -100 or below, as sent by fPost and
                // tPost, only records the menu to return to.
                if (value > -100)
                {
                    Debug.Log(">>> GO TO SHOP");
                    InterfaceLogicInGame.winCount--;
                    FlurryBinding.LogEvent("In_shop_from_Main_Menu");
                    ApplicationStatistics.GoToShop(IF_Menu.active.id == IF_MENU_ID.MAIN ? "MainMenu" : "LevelSelect");
                    _backMenu = IF_Menu.active.id;
                    // The shop opens directly only when something is affordable and value is below
                    // 2, preferring the plant shop when a plant is affordable.
                    if (Upgrade.GetShopEnabledCount(Upgrade.GetCoins()) > 0 && value < 2)
                    {
                        IF_Menu.Activate(Upgrade.GetShopEnabledPlantCount(Upgrade.GetCoins()) > 0 ? IF_MENU_ID.SHOP_PLANT : IF_MENU_ID.SHOP_SPECIAL);
                        return false;
                    }
                }
                else if (IF_Menu.activePopup != null) _backMenu = IF_Menu.activePopup.id;
                else _backMenu = IF_Menu.active.id;
                break;

            case IF_ACTION.GO_TO_MENU:
                // Returns only from a shop page or the cant-load popup; INGAME is reopened as a
                // popup.
                if (IF_Menu.active.id == IF_MENU_ID.SHOP_PLANT || IF_Menu.active.id == IF_MENU_ID.SHOP_SPECIAL || IF_Menu.active.id == IF_MENU_ID.SHOP_COIN || (IF_Menu.activePopup != null && IF_Menu.activePopup.id == IF_MENU_ID.ALERT_CANTLOAD))
                {
                    IF_Menu.Activate(_backMenu, _backMenu == IF_MENU_ID.INGAME);
                }
                return false;

            case IF_ACTION.BUY_PLANT:
                ShopLogic.BuyPlant(value, true);
                break;

            case IF_ACTION.BUY_SPEC:
                ShopLogic.BuySpec(value, true, (IF_MENU_ID)(-1), true);
                break;

            case IF_ACTION.BUY_LIFE_VIDEO:
                // The WAIT popup covers the screen until the alert or the video result replaces
                // it.
                IF_Menu.Activate(IF_MENU_ID.WAIT, true);
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    IF_Menu.Activate(IF_MENU_ID.ALERT_NO_INTERNET, true);
                }
                else RewardedVideo.Show(result => {
                    if (result >= 0)
                    {
                        // A non-negative result grants that many lives back. LEVEL_START -1 then
                        // loads the level; CLICK_DEBUG -1 matches none of its inner cases, so it
                        // is only logged.
                        for (int i = 0; i < (int)result; i++) Upgrade.UnSpendLife(1, true);
                        if (IF_Interface.Click != null)
                        {
                            IF_Interface.Click(IF_ACTION.LEVEL_START, -1);
                            IF_Interface.Click(IF_ACTION.CLICK_DEBUG, -1);
                        }
                        InputManager.Interface.ClickSound(1);
                    }
                    else if (result == -1f)
                    {
                        // Result -1 shows ALERT_CHICKEN; any other negative result goes back to
                        // the levels screen.
                        IF_Menu.Activate(IF_MENU_ID.ALERT_CHICKEN, true);
                    }
                    else
                    {
                        IF_Menu.Activate(IF_MENU_ID.LEVELS, false);
                    }
                });
                break;

            case IF_ACTION.BUY_SUPER:
                ShopLogic.BuySuper(value, true);
                break;

            case IF_ACTION.BUY_NOT_ENOUGH:
            case IF_ACTION.BUY_COIN:
                ShopLogic.BuyCoin(value, true);
                break;

            case IF_ACTION.RESET:
                Upgrade.Reset();
                break;

            case IF_ACTION.POST_FACEBOOK:
                FlurryBinding.LogEvent("Facebook_menu");
                fPost((ACHIEVEMENT)value);
                break;

            case IF_ACTION.POST_TWITTER:
                FlurryBinding.LogEvent("Twitter_menu");
                tPost((ACHIEVEMENT)value);
                break;

            // IF_Action constants are cast to IF_ACTION so both enums share this switch.
            case ( IF_ACTION )IF_Action.DEBUG_MONEY:
                    Upgrade.AddCoins(1000);
                break;
            
            case (IF_ACTION)IF_Action.CLICK_FREE_GOLD:
                ShopLogic.CloseNotEnough();
                TapjoyOffers.Instance.ShowFullScreen(TapjoyOffers.EVENT_NAME.FREE_GOLD);
                // Value carries the action to run next, which is dispatched with value 1 and whose
                // result is returned.
                return _Click((IF_ACTION)value, 1);

            case (IF_ACTION)IF_Action.CLICK_REMOVE_ADS:
                if (value == (int)APvDZ_Progress.ONCEUPGRADE.BUY_GAME_LITE || value == (int)APvDZ_Progress.ONCEUPGRADE.BUY_GAME_LITE_IN_MENU)
                {
                    // With no buy link, coin offer 7 is bought instead.
                    if (string.IsNullOrEmpty(APvDZ_Platform.buyLink))
                    {
                        ShopLogic.BuyCoin(7, true);
                        Debug.Log("No link!");
                    }
                    else Application.OpenURL(APvDZ_Platform.buyLink);
                    switch (value)
                    {
                        case (int)APvDZ_Progress.ONCEUPGRADE.BUY_GAME_LITE: FlurryBinding.LogEvent("Full_Game_Lite_Version"); break;
                        case (int)APvDZ_Progress.ONCEUPGRADE.BUY_GAME_LITE_IN_MENU: FlurryBinding.LogEvent("Buy_Game_Lite_Version"); break;
                    }
                }
                else
                {
                    Debug.Log("Restore upgrade");
                    // Any other value restores the upgrade at value - 1.
                    ShopLogic.RestoreUpgrade(value - 1);
                }
                break;

            case IF_ACTION.UNLOCK_NEXT_LOCATION:
                // The previous location must have points on its last level (index 29) before the
                // next one can be unlocked.
                if (APvDZ_Progress.GetLevelPoints(value - 1, 29) <= 0) return false;
                if (APvDZ_Progress.GetStarCount() >= CONST.LOCATION_START_PRICE[value])
                {
                    // Setting needMove blocks further clicks on the levels screen while the new
                    // location opens.
                    LocationsContainer.needMove = true;
                    ((InterfaceAPvDZ)InputManager.Interface).locationsContainer.OpenLocation(Upgrade.UnlockNextLocation(true), true);
                    return false;
                }
                else
                {
                    ((InterfaceAPvDZ)InputManager.Interface).unlockLabel.SetText(APvDZ_Progress.GetStarCount() + "/" + CONST.LOCATION_START_PRICE[value]);
                    ((InterfaceAPvDZ)InputManager.Interface).unlockCaption.SetText(LocalizedTexts.values[(int)TEXT_ID.LOCATION_0 + value].values[(int)Localization_APvDZ.language]);
                }
                break;

            case IF_ACTION.CLICK_DEBUG:
                switch (value)
                {
                    case 0:
                        FlurryBinding.LogEvent("Main_Menu_Play");
                        // On a first play, with the intro flag unset and no points on the first
                        // level, the intro scene is loaded through LEVEL_START -2.
                        if (PlayerPrefs.GetInt("was_intro", 0) != 1 && APvDZ_Progress.GetLevelPoints(0, 0) <= 0)
                        {
                            if (IF_Interface.Click != null) IF_Interface.Click(IF_ACTION.LEVEL_START, -2);
                            return false;
                        }
                        IF_Menu.Activate(IF_MENU_ID.LEVELS);
                        break;
                    case 1:
                        FlurryBinding.LogEvent("Main_Menu_Achievements");
                        break;
                    case 2:
                        FlurryBinding.LogEvent("Later_Game_Lite_Version");
                        break;
                    case 3:
                        FlurryBinding.LogEvent("Main_Menu_Credits");
                        break;
                    case 4:
                        IF_Menu.Activate(IF_MENU_ID.LEVELS);
                        break;
                }
                break;

            case IF_ACTION.CLICK_EXIT:
                Application.Quit();
                break;
            
            case IF_ACTION.METOD0:
                // The callback is cleared after one call, so a repeated click cannot answer the
                // same choice twice.
                if (((InterfaceAPvDZ)InputManager.Interface).choiceCallback != null) { ((InterfaceAPvDZ)InputManager.Interface).choiceCallback (0); ((InterfaceAPvDZ)InputManager.Interface).choiceCallback = null; }
                break;

            case IF_ACTION.METOD1:
                if (((InterfaceAPvDZ)InputManager.Interface).choiceCallback != null) { ((InterfaceAPvDZ)InputManager.Interface).choiceCallback (1); ((InterfaceAPvDZ)InputManager.Interface).choiceCallback = null; }
                break;

            case IF_ACTION.METOD2:
                if (((InterfaceAPvDZ)InputManager.Interface).choiceCallback != null) { ((InterfaceAPvDZ)InputManager.Interface).choiceCallback (2); ((InterfaceAPvDZ)InputManager.Interface).choiceCallback = null; }
                break;

            case IF_ACTION.DISABLED_CLICK:
                Debug.LogError ("OMG!");
                break;

            case IF_ACTION.RETRY:
                // Reactivating the current menu resets it.
                IF_Menu.Activate(IF_Menu.active.id);
                break;

            case IF_ACTION.EARN_COINS:
                IF_Menu.Activate(IF_MENU_ID.WAIT, true);
                // The entered text or a cancel arrives through the handlers subscribed in Awake;
                // WAIT stays up until ReedemError replaces it.
                EtceteraAndroid.showAlertPrompt ("Outgiving of goodies.", "Enter the password!", "Look for the passwords in social networks.", string.Empty, "OK", "Cancel");
                break;

            case IF_ACTION.RESET_SPECIAL_OFFER:
                // Values from 0x0200 start the next discount, showing it when new, else the levels
                // screen. Values from 0x0100 use that discount; smaller values show discount value
                // % 256.
                if (value >= 0x0200)
                {
					Discount.StartNext();
					Discount.RemoveUnavailable ();
                    if (Discount.isNew)
                    {
                        Discount.isNew = false;
						((InterfaceAPvDZ)InputManager.Interface).discount.Show(Discount.list.Length - 1, false);
                        return false;
                    }
                    else IF_Menu.Activate(IF_MENU_ID.LEVELS, false);
                }
                else if (value >= 0x0100) Discount.Use(value);
                else ((InterfaceAPvDZ)InputManager.Interface).discount.Show(value % 256, true);
                break;
            
            case (IF_ACTION)IF_Action.CLICK_WATCH_VIDEO:
                // Values of -1 or more use the WATCH_VIDEO event; values below -1 use
                // WATCH_VIDEO_MORE.
                TapjoyOffers.Instance.ShowFullScreen(value >= -1 ? TapjoyOffers.EVENT_NAME.WATCH_VIDEO : TapjoyOffers.EVENT_NAME.WATCH_VIDEO_MORE);
                // A non-negative value packs a follow-up click: 1203 runs action 12 with value 3.
                if (value >= 0) return _Click((IF_ACTION)(value / 100), value % 100);
                break;
        }
        return true;
    }

    /// <summary>
    /// Handles the promo-code prompt. An empty code shows an alert. Otherwise the Facebook id is
    /// added to the request only when the profile lookup returns no error.
    /// </summary>
    void PromptFinishedWithTextEvent( string code )
	{
        if (string.IsNullOrEmpty( code ))
        {
            ReedemError("Didn't you forget to enter something?");
            return;
        }
        Facebook.instance.getMe((error, me) => 
        {
            // The code is URL-escaped; the device identifier is always sent.
            var www = new WWW(APvDZ_Platform.promoURL + "?code=" + WWW.EscapeURL(code) + "&uid=" + SystemInfo.deviceUniqueIdentifier + (string.IsNullOrEmpty(error) ? "&fbid=" + me.id : string.Empty));
			StartCoroutine(WaitFor(www, () => {
			if (string.IsNullOrEmpty (www.error))
			{
                var dict = Json.decode (www.text) as Dictionary<string, object>;
                if (dict != null && dict.ContainsKey("status"))
                {
                    // The status must be boxed as a long, or the unboxing cast throws.
                    var status = (int)(long)dict["status"];
                    switch (status)
                    {
                        case  0: 
                            {
                                // Coins arrive as a string; int.Parse throws if it is not numeric.
                                var money = int.Parse (dict ["coins"] as string);
                                Upgrade.AddCoins (money);
                                var success = " Bingo! Now you're " + money + " coins richer!";
                                if (dict.ContainsKey("message") && !string.IsNullOrEmpty(dict["message"] as string)) success += "\n" + (dict["message"] as string);
                                ReedemError (success);
                                break;
                            }
                        // Any non-zero status shows the server's message.
                        default: ReedemError (dict ["message"] as string); break;
                    }
                }
                else ReedemError("There has occurred a little error on the server!");
			}
			else ReedemError ("Something went wrong.\nPlease make sure you're connected to the internet and try again.");
			}));
        });
    }

    /// <summary>
    /// Yields the WWW until the download finishes, then runs the callback on the main thread.
    /// </summary>
    private IEnumerator WaitFor(WWW www, Action done)
    {
        yield return www;
        done();
    }

    /// <summary>
    /// Shows every redemption result, good or bad, in one alert; any button returns to the _AD
    /// menu, closing the WAIT popup.
    /// </summary>
    private void ReedemError( string error )
    {
        Debug.Log (AMAlerts.Show("Outgiving of goodies.", error, new string[]{string.Empty, "OK" }, button => {
            IF_Menu.Activate(IF_MENU_ID._AD, false); 
        }));
    }

    void PromptCancelledEvent()
    {
        // Cancelling reuses the empty-code path, so it shows the same alert.
        PromptFinishedWithTextEvent (string.Empty);
    }
    
    private void fPost(ACHIEVEMENT id)
    {
        // Skips if a post is already running or this achievement was posted before.
        if (fPosting) return;
        
        if (APvDZ_Progress.WasPostedFacebook(id)) return;
	    // When offline, GO_TO_SHOP -100 records the current menu so GO_TO_MENU can return from the
	    // cant-load popup.
	    if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            if (IF_Interface.Click != null) 
            {
                IF_Interface.Click(IF_ACTION.GO_TO_SHOP, -100);
                IF_Menu.Activate(IF_MENU_ID.ALERT_CANTLOAD, true);
                return;
            }
	    }
        fPosting = true;

        string[] postText = AchievementDesc.list[(int)id].description[(int)Localization_APvDZ.language].Split(new char[]{'\n'});
        string message = LocalizedTexts.values[(int)TEXT_ID.DONE].values[(int)Localization_APvDZ.language];
        message += " " + postText[1];
        if (!string.IsNullOrEmpty(postText[2])) message += " " + postText[2];
        message += "\nin \"Zombie Harvest\"\n#zombieharvest";

        // A true return means the post started, so the open achievement button is refreshed at
        // once; the callback marks the achievement posted on success, clears the flag and
        // refreshes again.
        if (SocialIntegrationBinding.FaceBookWallPost(message, APvDZ_Platform.social_link[2] + APvDZ_Progress.GetAchievementFileName(id) + ".png", APvDZ_Platform.social_link[1], delegate(bool res)
        {
            if (res) APvDZ_Progress.PostFacebook(id);
            fPosting = false;
            IF_ButtonAchievement button = ((InterfaceAPvDZ)InputManager.Interface).achievementContainer.currentOpen;
            if (button != null) button.OnEnable();
        }))
        {
            IF_ButtonAchievement button = ((InterfaceAPvDZ)InputManager.Interface).achievementContainer.currentOpen;
            if (button != null) button.OnEnable();
        }
        else fPosting = false;
    }

    /// <summary>
    /// Same flow as fPost for Twitter, with a shorter message, an image name without the link
    /// prefix and social link 0.
    /// </summary>
    private void tPost(ACHIEVEMENT id)
    {
        if (tPosting) return;
        
        if (APvDZ_Progress.WasPostedTwitter(id)) return;
	    if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            if (IF_Interface.Click != null) 
            {
                IF_Interface.Click(IF_ACTION.GO_TO_SHOP, -100);
                IF_Menu.Activate(IF_MENU_ID.ALERT_CANTLOAD, true);
                return;
            }
	    }
        tPosting = true;

        string[] postText = AchievementDesc.list[(int)id].description[(int)Localization_APvDZ.language].Split(new char[]{'\n'});
        string message = LocalizedTexts.values[(int)TEXT_ID.DONE].values[(int)Localization_APvDZ.language];
        message += " " + postText[1];
        if (!string.IsNullOrEmpty(postText[2])) message += " " + postText[2];
        message += "\n#ZombieHarvest";

        if (SocialIntegrationBinding.TwitterWallPost(message, APvDZ_Progress.GetAchievementFileName(id) + ".png", APvDZ_Platform.social_link[0], delegate(bool res)
        {
            if (res) APvDZ_Progress.PostTwitter(id);
            tPosting = false;
            IF_ButtonAchievement button = ((InterfaceAPvDZ)InputManager.Interface).achievementContainer.currentOpen;
            if (button != null) button.OnEnable();
        }))
        {
            IF_ButtonAchievement button = ((InterfaceAPvDZ)InputManager.Interface).achievementContainer.currentOpen;
            if (button != null) button.OnEnable();
        }
        else tPosting = false;
    }

    public void Update()
    {
        UpdateAudio();
    }
}
