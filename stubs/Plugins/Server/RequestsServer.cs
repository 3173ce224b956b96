// Stand-in for RequestsServer, the game's client of its own server (friends' scores and avatars, invites, purchase checks): the server never answers, every callback gets failure, and the scores get the no-friends answer (the player's own).
using System;
using UnityEngine;

public class RequestsServer
{
    public static RequestsServer Instance
    {
        get { return Singleton<RequestsServer>.Instance; }
    }

    public void GetScoresAndAvatars(bool scores, bool avatars, Action<bool> callback)
    {
        Debug.Log("RequestsServer.GetScoresAndAvatars: no answer");
        Scores.SetScores(null);
        if (callback != null) callback(false);
    }

    // given to SocialIntegrationBinding.FacebookInviteFriends: (success, ids of the invited friends)
    public void InviteFriends(bool success, string[] friendIds)
    {
        Debug.Log("RequestsServer.InviteFriends " + (success ? "sent" : "failed") + ": nothing sent");
    }

    // given to APvDZ_Purchase.Init: checks a purchase receipt at APvDZ_Platform.validateURL
    public static void ValidatePurchase(APvDZ_ITEM item, string receipt, Action<bool> callback)
    {
        Debug.Log("RequestsServer.ValidatePurchase " + item + ": no answer from " + APvDZ_Platform.validateURL);
        callback(false);
    }
}
