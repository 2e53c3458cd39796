/*
 * Startup script that loads saved progress or creates new progress, seeds default sound and music
 * preferences, and picks the GDPR or start scene as the next scene.
 */
using UnityEngine;

public class Logo : MonoBehaviour
{	
	public GameObject ads;
	private bool shouldGoToGDPR = false;

	// Use this for initialization
	void Start()
	{
		if (SaveLoad.Load ()) 
		{
			GameModeAndLevel.current = SaveLoad.savedGameState;
			GameModeAndLevel.check ();
		} 
		else 
		{
			GameModeAndLevel.current = new GameModeAndLevel();
		}

		if (!PlayerPrefs.HasKey ("Sound")) 
		{
			PlayerPrefs.SetString ("Sound", "enabled");
		}

		if (!PlayerPrefs.HasKey ("Music")) 
		{
			PlayerPrefs.SetString ("Music", "enabled");
			PlayerPrefs.SetInt ("MusicChoice", 0);
		}

		// Without a stored GDPR result, the ads object stays inactive and goToStart opens the GDPR
		// scene.
		if (!PlayerPrefs.HasKey ("result_gdpr")) 
		{
			shouldGoToGDPR = true;
		} 
		else 
		{
			ads.SetActive (true);
		}
	}

	private void goToStart()
	{
        if (shouldGoToGDPR)
		{
			UnityEngine.SceneManagement.SceneManager.LoadScene("GDPR");
		}
		else
        {
			UnityEngine.SceneManagement.SceneManager.LoadScene("StartScreen");
        }
	}
}
