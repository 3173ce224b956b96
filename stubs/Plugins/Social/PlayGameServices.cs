// Stand-in for Prime31's Google Play Game Services plugin: never signed in, nothing is shown.
using UnityEngine;

public enum GPGLeaderboardTimeScope
{
    AllTime
}

public static class PlayGameServices
{
    public static bool isSignedIn()
    {
        return false;
    }

    public static void authenticate()
    {
        Debug.Log("PlayGameServices.authenticate: sign-in unavailable");
    }

    public static void showAchievements()
    {
        Debug.Log("PlayGameServices.showAchievements: not signed in");
    }

    public static void showLeaderboard(string leaderboardId, GPGLeaderboardTimeScope timeScope)
    {
        Debug.Log("PlayGameServices.showLeaderboard " + leaderboardId + ": not signed in");
    }
}
