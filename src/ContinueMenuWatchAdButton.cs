/*
 * Offers a continue in exchange for a rewarded ad. A press that passes the guard records the
 * current level as the scene to load, pulses the button and asks Ads for a rewarded video. If that
 * fails, it shows a message for two seconds before unlocking the panel and the button.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;

public class ContinueMenuWatchAdButton : MonoBehaviour {

	public ContinueMenu continueMenuRef;
	public GameOverMenu gameOverMenuRef;
	public Text messageText;

	bool isPressed;

	// Use this for initialization
	void Start()
	{
		
	}

	public void buttonPressed()
	{
		if(!isPressed && continueMenuRef.getCanPressAnyButton())
		{
			messageText.text = string.Empty;
			isPressed = true;
			continueMenuRef.setCanPressAnyButton(false);
			StartCoroutine(buttonPressedDelay());

			GameModeAndLevel.current.setSceneToLoad(GameModeAndLevel.current.getCurrentLevel());
			
		}
	}

	IEnumerator buttonPressedDelay()
	{
		gameOverMenuRef.playButtonSound();

		transform.localScale = new Vector3(8.05f, 6.9f, 6.9f);
		yield return new WaitForSeconds(0.2f);
		transform.localScale = new Vector3(7, 6, 6);

		// Only a false result is handled here. On true, the coroutine simply ends and both press
		// locks stay set.
		bool isRewarded = Ads.showRewardedVideo();

		if(!isRewarded)
		{
			messageText.text = "Ad not available. Please try again later."; 

			yield return new WaitForSeconds(2.0f);

			continueMenuRef.setCanPressAnyButton(true);
			isPressed = false;
			messageText.text = string.Empty;
		}	
		
	}

}
