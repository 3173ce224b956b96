using UnityEngine;

public class AchievementsMenu : BaseMenu
{
    public AchievementsTab achievementsTab;
    public GameObject[] socialButtons;
    public GameObject[] adsButtons;

    int _clickCount;

    public void PostFacebook(int value)
    {
    }

    public void PostTwitter(int value)
    {
    }

    public void Start()
    {
        achievementsTab.Init();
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

        UnityEngine.UI.Text text = adsButtons[index + 1].transform.GetChild(0).GetComponent<UnityEngine.UI.Text>();

        if (text != null)
        {
            string[] arr = text.text.Split('\n');
            text.text = arr[0] + "\n" + (int.Parse(arr[1]) + 1).ToString("000");
        }
    }
}
