/*
 * Keeps one persistent ad object that sets up Appodeal with manual caching for interstitial and
 * rewarded video ads. The static counter numOfGames is shared by increaseNumOfGames and
 * showInterstitial, so an interstitial is attempted on every second finished game. When an ad is
 * shown, the next scene loads from the close callback through delay. Otherwise the scene loads
 * directly.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class Ads : MonoBehaviour, IInterstitialAdListener, IRewardedVideoAdListener
{
	/// <summary>
	/// Cycles 0→1→2 and resets to 0 when an interstitial is attempted.
	/// </summary>
	private static int numOfGames = 0;

	// Create this object once, at the beginning of the game
	void Awake()
	{
		DontDestroyOnLoad(transform.gameObject);
	}

	void Start()
	{
		int shouldSkipGDPR = PlayerPrefs.GetInt("result_gdpr", 0);

		// True only when the stored "result_gdpr" is nonzero; a missing key reads as 0, giving
		// false.
		bool consentShouldBeShown = shouldSkipGDPR != 0;
		// With auto-caching off, an ad loads only where cache is called explicitly.
		Appodeal.setAutoCache (Appodeal.INTERSTITIAL, false);
		Appodeal.setAutoCache(Appodeal.REWARDED_VIDEO, false);
		Appodeal.initialize(appKey, Appodeal.INTERSTITIAL | Appodeal.REWARDED_VIDEO, consentShouldBeShown);
		Appodeal.setRewardedVideoCallbacks(this);
		Appodeal.setInterstitialCallbacks(this);
		Appodeal.cache(Appodeal.REWARDED_VIDEO);
	}
	
	public static void increaseNumOfGames()
	{
		numOfGames++;
		// First game: 0→1, which caches the interstitial and loads the scene. Second game: 1→2,
		// which resets to 0 and tries to show the ad.
		if (numOfGames == 2)
		{
			numOfGames = 0;
			showInterstitial ();
		}
		else 
		{
			if (numOfGames == 1) 
			{
				Appodeal.cache(Appodeal.INTERSTITIAL);
			}
			// Scene 0 loads the "Levels" menu; any other n loads "Level"+n, for example 3 →
			// "Level3".
			if (GameModeAndLevel.current.getSceneToLoad () == 0) {
				SceneManager.LoadSceneAsync ("Levels");
			} else {
				SceneManager.LoadSceneAsync ("Level" + GameModeAndLevel.current.getSceneToLoad().ToString ());
			}
		}
	}

	private static void showInterstitial()
	{
		if (Appodeal.isLoaded(Appodeal.INTERSTITIAL))
		{
			Appodeal.show(Appodeal.INTERSTITIAL);
		}
		else
		{
			// Load if the ad is not cached
			if (numOfGames == 0) {
				numOfGames = 1;
			}
			Appodeal.cache(Appodeal.INTERSTITIAL);
			if (GameModeAndLevel.current.getSceneToLoad () == 0) {
				SceneManager.LoadSceneAsync ("Levels");
			} else {
				SceneManager.LoadSceneAsync ("Level" + GameModeAndLevel.current.getSceneToLoad().ToString ());
			}
		}
	}

	public static bool showRewardedVideo()
	{
		if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
		{
			Appodeal.show(Appodeal.REWARDED_VIDEO);
			// True only means the video started; the continue is granted in onRewardedVideoClosed.
			return true;
		}else{
			Appodeal.cache(Appodeal.REWARDED_VIDEO);
			return false;
		}
	}

	/// <summary>
	/// The 0.05 s wait runs after an ad closes, before the chosen scene loads.
	/// </summary>
	IEnumerator delay()
	{
		yield return new WaitForSeconds (.05f);
		if (GameModeAndLevel.current.getSceneToLoad () == 0) {
			SceneManager.LoadSceneAsync ("Levels");
		} else {
			SceneManager.LoadSceneAsync ("Level" + GameModeAndLevel.current.getSceneToLoad().ToString ());
		}
	}

	#region InterstitialAdListener implementation
	public void onInterstitialLoaded(bool isPrecache) {}
	public void onInterstitialFailedToLoad() {}
	public void onInterstitialShown() {}
	public void onInterstitialClosed() 
	{
		StartCoroutine (delay());
   	}
	public void onInterstitialClicked() {}
	#endregion

	#region RewardedVideoAdListener implementation
	public void onRewardedVideoLoaded(bool precache) {}
	public void onRewardedVideoFailedToLoad() {}
	public void onRewardedVideoShown() {}
	public void onRewardedVideoFinished(double amount, string name) {}
	public void onRewardedVideoClosed(bool finished) 
	{
		// Only a finished video grants the continue and leaves the scene; another video is
		// requested either way.
		if (finished) 
		{
			GameModeAndLevel.current.setShouldContinue (true);
			StartCoroutine (delay());
		}
		Appodeal.cache(Appodeal.REWARDED_VIDEO);
	}
	#endregion

	private static string appKey = "YOUR_APPODEAL_APP_KEY";
}
