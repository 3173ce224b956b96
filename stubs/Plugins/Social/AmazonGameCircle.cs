// Stand-in for the Amazon GameCircle plugin (AGSClient, AGSLeaderboardsClient, AGSAchievementsClient): the service is never ready.
using UnityEngine;

public static class AGSClient
{
    public static bool IsServiceReady()
    {
        return false;
    }
}

public static class AGSLeaderboardsClient
{
    public static void ShowLeaderboardsOverlay()
    {
        Debug.Log("AGSLeaderboardsClient.ShowLeaderboardsOverlay: not signed in");
    }
}

public static class AGSAchievementsClient
{
    public static void ShowAchievementsOverlay()
    {
        Debug.Log("AGSAchievementsClient.ShowAchievementsOverlay: not signed in");
    }
}
