/*
 * Shows rewarded video ads, through Vungle first and Unity Ads as a fallback, and reports one
 * float to a single pending callback: 1 for a completed view, NO_COINS for a skip, NO_DATA or
 * ERROR otherwise. Init must run first, to register the Vungle handlers and start the Unity Ads
 * setup. Completed views are counted in PlayerPrefs over a one-day window, and canShow checks that
 * count.
 */
using UnityEngine;
using System.Collections;
using System;

public static class RewardedVideo {
	public const int	NO_COINS	= 0;
	public const int	NO_DATA		= -1;
	public const int	ERROR		= -2;

	private static bool _unityAdsInitialized;
	private static bool _unityAdsInitializing;

	private static string unityAdsAppId = null;
	
	private static bool _campaignsAvailable;

	private static Action<float> _callback;

	/// <summary>
	/// Without network the pending callback gets ERROR and nothing is marked initialized, so a
	/// later Show retries. _unityAdsInitialized is set as soon as the delegates are registered,
	/// while _unityAdsInitializing stays true until campaigns arrive or the fetch fails.
	/// </summary>
	private static void InitUnityAds() {
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			_unityAdsInitializing = true;
			
			UnityAds.SharedInstance.gameIdForAndroid = unityAdsAppId;
			
			UnityAds.SharedInstance.debugModeEnabled = false;
			
			UnityAds.SharedInstance.testModeEnabled = false;
			
			// If a Show is waiting when campaigns arrive, its ad is shown at once.
			UnityAds.setCampaignsAvailableDelegate(delegate() {
				Debug.Log("Campaigns Available");
				_unityAdsInitializing = false;
				_campaignsAvailable = true;
				if (_callback != null) {
					UnityAds.show("16-default");
				}
			});
			
			UnityAds.setCampaignsFetchFailedDelegate(delegate() {
				Debug.Log("Campaigns Fetch Failed");
				_unityAdsInitializing = false;
				_campaignsAvailable = false;
				if (_callback != null) {
					_callback(ERROR);
					_callback = null;
				}
			});
			
			UnityAds.setVideoCompletedDelegate(delegate(string rewardItemKey, bool skipped) {
				Debug.Log("Video Completed " + !skipped);
				if (_callback != null) {
					_callback(skipped ? NO_COINS : 1);
					_callback = null;
					if (!skipped) {
						_count++;
					}
				}
			});
			
			_unityAdsInitialized = true;
			Debug.Log("Start Init");
		}
		else {
			Debug.Log("No Internet");
			if (_callback != null) {
				_callback(ERROR);
				_callback = null;
			}
		}
	}
	
	private static void OnVungleAdEnd() {
		if (_callback != null) {
			_callback(1);
			_callback = null;
			_count++;
		}
	}
	
	private static void OnVungleAdUnavailable(string str) {
		if (_callback != null) {
			_callback(NO_DATA);
			_callback = null;
		}
	}
	
	public static void Init(string vungleAppId, string unityAdsAppId) {
		VungleAndroid.init(vungleAppId);
		VungleAndroidManager.onVungleAdEndEvent += OnVungleAdEnd;
		VungleAndroidManager.onVungleAdUnavailableEvent += OnVungleAdUnavailable;

		RewardedVideo.unityAdsAppId = unityAdsAppId;
		InitUnityAds();
	}

	/// <summary>
	/// Used only in the editor: after one second, (int)(Random.value*3) - 1 maps the thirds of the
	/// range to -1, 0 and 1, matching NO_DATA, NO_COINS and a completed view.
	/// </summary>
	private static IEnumerator ImitationCallback() {
		yield return new WaitForSeconds(1f);
		if (_callback != null) {
			float result = (int)(UnityEngine.Random.value*3f) - 1;
			Debug.Log("RewardedVideo ImitationCallback result " + result);
			_callback(result);
			_callback = null;
			if (result > 0f) {
				_count++;
			}
		}
	}

	/// <summary>
	/// Only one request may be pending, so a second one gets ERROR at once and false is returned.
	/// Otherwise true is returned and the result comes later: through Vungle if a video is ready,
	/// else through Unity Ads setup (whose callback shows the ad), else through Unity Ads directly
	/// if campaigns are available, else as NO_DATA.
	/// </summary>
	public static bool Show(Action<float> callback) {
		if (_callback != null) {
			callback(ERROR);
			return false;
		}
		else {
			_callback = callback;
			
			if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor) {
				UnityEngine.Object.FindObjectOfType<MonoBehaviour>().StartCoroutine(ImitationCallback());
			}
			else if (VungleAndroid.isVideoAvailable()) {
				VungleAndroid.displayAdvert();
			}
			else if (!_unityAdsInitialized && !_unityAdsInitializing) {
				Debug.Log("Start Init #1");
				InitUnityAds();
			}
			else if (_campaignsAvailable) {
				Debug.Log("Start Show #1");
				UnityAds.show("16-default");
			}
			else {
				Debug.Log("WTF #1");
				if (_callback != null) {
					_callback(NO_DATA);
					_callback = null;
				}
			}
			return true;
		}
	}


	/// <summary>
	/// Start of the counting window, stored as ticks; when the value is missing or unparsable, the
	/// current time is stored and returned.
	/// </summary>
	private static DateTime _dt {
		get {
			DateTime dt = DateTime.UtcNow;
			long temp;
			if (long.TryParse(PlayerPrefs.GetString("RewardedVideoTime", "0"), out temp) && temp > 0L) {
				dt = new DateTime(temp);
			}
			else {
				_dt = dt;
			}
			return dt;
		}
		set {
			PlayerPrefs.SetString("RewardedVideoTime", value.Ticks.ToString());
			PlayerPrefs.Save();
		}
	}


	/// <summary>
	/// More than a day after the window start, the window restarts at the current time and the
	/// count resets to 0.
	/// </summary>
	private static int _count {
		get {
			int count = PlayerPrefs.GetInt("RewardedVideoCount", 0);
			if (DateTime.UtcNow > _dt.AddDays(1f)) {
				_dt = DateTime.UtcNow;
				count = 0;
				_count = count;
			}
			return count;
		}
		set {
			PlayerPrefs.SetInt("RewardedVideoCount", value);
			PlayerPrefs.Save();
		}
	}




	/// <summary>
	/// Views stay allowed while the count is at most 50, so a 51st completed view is still
	/// permitted.
	/// </summary>
	public static bool canShow {
		get {
			return _count <= 50;
		}
	}
}
