/*
 * Drives the achievements screen: it posts a finished achievement to Facebook or Twitter, opens
 * the platform's achievement and leaderboard overlays, and runs a small ad-button panel. The menu
 * owns an AchievementsTab. Start wires the tab's slot callbacks, OnEnable rebuilds the tab, and
 * every post result ends in Refresh, which rebuilds the tab and reopens the posted achievement.
 * Static flags on InterfaceLogicMainMenu stop a second post to the same network while one is still
 * pending.
 */
using UnityEngine;

public class AchievementsMenu : BaseMenu
{
    public AchievementsTab achievementsTab;
    public GameObject[] socialButtons;
    public GameObject[] adsButtons;

    /// <summary>
    /// Counts down the clicks still needed before the ad panel opens; ResetAds sets it back to 5.
    /// </summary>
    int _clickCount;

    // as InterfaceLogicMainMenu posts an achievement, then the tab shows the answer with the achievement open
    public void PostFacebook(int value)
    {
        FlurryBinding.LogEvent("Facebook_menu");
        ACHIEVEMENT id = (ACHIEVEMENT)value;
        // The shared flag blocks a second tap while a post is running, and an achievement already
        // posted is never sent again.
        if (InterfaceLogicMainMenu.fPosting || APvDZ_Progress.WasPostedFacebook(id)) return;
        InterfaceLogicMainMenu.fPosting = true;
        // The image path is social_link[2] plus the achievement's file name plus ".png". If the
        // binding returns true, the tab is refreshed at once and again when the callback reports
        // back. If it returns false, no callback is awaited, so the flag is cleared here.
        if (SocialIntegrationBinding.FaceBookWallPost(Message(id) + "\nin \"Zombie Harvest\"\n#zombieharvest", APvDZ_Platform.social_link[2] + APvDZ_Progress.GetAchievementFileName(id) + ".png", APvDZ_Platform.social_link[1], delegate(bool res)
        {
            // The post is recorded only on success, but the flag is cleared and the tab refreshed
            // either way, so a failed post can be tried again.
            if (res) APvDZ_Progress.PostFacebook(id);
            InterfaceLogicMainMenu.fPosting = false;
            Refresh(value);
        })) Refresh(value);
        else InterfaceLogicMainMenu.fPosting = false;
    }

    public void PostTwitter(int value)
    {
        FlurryBinding.LogEvent("Twitter_menu");
        ACHIEVEMENT id = (ACHIEVEMENT)value;
        // Same flow as PostFacebook, guarded by its own flag so that a Twitter post and a Facebook
        // post can run at the same time.
        if (InterfaceLogicMainMenu.tPosting || APvDZ_Progress.WasPostedTwitter(id)) return;
        InterfaceLogicMainMenu.tPosting = true;
        if (SocialIntegrationBinding.TwitterWallPost(Message(id) + "\n#ZombieHarvest", APvDZ_Progress.GetAchievementFileName(id) + ".png", APvDZ_Platform.social_link[0], delegate(bool res)
        {
            if (res) APvDZ_Progress.PostTwitter(id);
            InterfaceLogicMainMenu.tPosting = false;
            Refresh(value);
        })) Refresh(value);
        else InterfaceLogicMainMenu.tPosting = false;
    }

    static string Message(ACHIEVEMENT id)
    {
        string[] postText = AchievementDesc.list[(int)id].description[(int)Localization_APvDZ.language].Split('\n');
        string message = LocalizedTexts.values[(int)TEXT_ID.DONE].values[(int)Localization_APvDZ.language] + " " + postText[1];
        if (!string.IsNullOrEmpty(postText[2])) message += " " + postText[2];
        return message;
    }

    void Refresh(int value)
    {
        // Setup collapses every slot, so the Foldout call after it reopens only the achievement
        // just posted.
        achievementsTab.Setup();
        achievementsTab.Foldout(value);
    }

    public void Start()
    {
        achievementsTab.Init();
        // Outside Game Center the social buttons are destroyed outright, not just hidden.
        if (!APvDZ_Platform.isGameCenter)
        {
            foreach (GameObject button in socialButtons)
            {
                Destroy(button);
            }
        }
    }

    public void OnEnable()
    {
        achievementsTab.Setup();
        ResetAds();
    }

    public void OpenAchievements()
    {
        switch (APvDZ_Platform.current)
        {
            case PLATFORM.ANDROID:
                if (!PlayGameServices.isSignedIn())
                {
                    // Set before handing control to the external sign-in or overlay screen, for
                    // the resume handling in PAI_ADV.
                    PAI_ADV.NoCBOnResume = true;
                    PlayGameServices.authenticate();
                }
                else
                {
                    PAI_ADV.NoCBOnResume = true;
                    PlayGameServices.showAchievements();
                }
                break;

            case PLATFORM.AMAZON:
                // On Amazon the overlay opens only when the service is ready; otherwise the tap
                // does nothing.
                if (AGSClient.IsServiceReady())
                {
                    AGSAchievementsClient.ShowAchievementsOverlay();
                }
                break;
        }
    }

    public void OpenLeaderboards()
    {
        switch (APvDZ_Platform.current)
        {
            case PLATFORM.ANDROID:
                if (!PlayGameServices.isSignedIn())
                {
                    PlayGameServices.authenticate();
                }
                else
                {
                    PAI_ADV.NoCBOnResume = true;
                    PlayGameServices.showLeaderboard("YOUR_LEADERBOARD_ID", GPGLeaderboardTimeScope.AllTime);
                }
                break;   
            
            case PLATFORM.AMAZON:
                if (AGSClient.IsServiceReady())
                {
                    AGSLeaderboardsClient.ShowLeaderboardsOverlay();
                }
                break;
        }
    }

    public void ShowAds()
    {
        // Each call takes one from the counter. Starting from 5, the first four calls return early
        // and the fifth reaches 0 and swaps the buttons.
        if (--_clickCount > 0)
        {
            return;
        }

        adsButtons[0].SetActive(false);
        adsButtons[1].SetActive(true);
        adsButtons[2].SetActive(true);
    }

    public void ResetAds()
    {
        _clickCount = 5;
        adsButtons[0].SetActive(true);
        adsButtons[1].SetActive(false);
        adsButtons[2].SetActive(false);
    }

    public void ShowAds(int index)
    {

        // Reads the label under ad button index+1, so index 0 and index 1 address buttons 1 and 2.
        UnityEngine.UI.Text text = adsButtons[index + 1].transform.GetChild(0).GetComponent<UnityEngine.UI.Text>();

        if (text != null)
        {
            string[] lines = text.text.Split('\n');
            // The label's second line is read as an integer, increased by one and written back
            // with three digits, so "x\n007" becomes "x\n008".
            text.text = lines[0] + "\n" + (int.Parse(lines[1]) + 1).ToString("000");
        }
    }
}
