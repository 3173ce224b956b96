// Stand-in for SocialIntegrationBinding, the game's native Facebook/Twitter binding: not signed in, every post, check and invite fails.
using System;
using UnityEngine;

public static class SocialIntegrationBinding
{
    private static Action<bool> _facebookPostCallback;
    private static Action<bool> _twitterPostCallback;

    public static void CheckFacebookLike(Action<bool> callback)
    {
        Debug.Log("SocialIntegrationBinding.CheckFacebookLike: not signed in");
        callback(false);
    }

    public static void CheckTwitterFollow(Action<bool> callback)
    {
        Debug.Log("SocialIntegrationBinding.CheckTwitterFollow: not signed in");
        callback(false);
    }

    // returns whether the post was started; not signed in, it fails at once
    public static bool FaceBookWallPost(string message, string pictureUrl, string link, Action<bool> callback)
    {
        Debug.Log("SocialIntegrationBinding.FaceBookWallPost: not signed in");
        _facebookPostCallback = callback;
        FaceBookWallPostResult(false);
        return false;
    }

    // the native side's answer to FaceBookWallPost
    public static void FaceBookWallPostResult(bool result)
    {
        Action<bool> callback = _facebookPostCallback;
        _facebookPostCallback = null;
        if (callback != null) callback(result);
    }

    public static bool TwitterWallPost(string message, string picture, string link, Action<bool> callback)
    {
        Debug.Log("SocialIntegrationBinding.TwitterWallPost: not signed in");
        _twitterPostCallback = callback;
        TwitterWallPostResult(false);
        return false;
    }

    // the native side's answer to TwitterWallPost
    public static void TwitterWallPostResult(bool result)
    {
        Action<bool> callback = _twitterPostCallback;
        _twitterPostCallback = null;
        if (callback != null) callback(result);
    }

    // callback: (success, ids of the invited friends), as RequestsServer.InviteFriends takes it
    public static void FacebookInviteFriends(Action<bool, string[]> callback)
    {
        Debug.Log("SocialIntegrationBinding.FacebookInviteFriends: not signed in");
        callback(false, null);
    }
}
