/*
 * Lets the player continue the current level by spending jams. A press that passes the guard
 * checks the jam total against 250. Below 250, it shows a message and re-enables the panel.
 * Otherwise it passes -250 to setTotalJams, sets the continue flag, refreshes the jam counter,
 * loads the level scene and saves.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System.Collections;

public class ContinueMenuUseJamsButton : MonoBehaviour {

	public ContinueMenu continueMenuRef;
	public JamCount jamCountRef;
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
			isPressed = true;
			continueMenuRef.setCanPressAnyButton(false);
			StartCoroutine(buttonPressedDelay());
		}
	}

	IEnumerator buttonPressedDelay()
	{
		// With fewer than 250 jams the panel is unlocked at once. This button itself stays locked
		// for the two seconds the message is shown.
		if(GameModeAndLevel.current.getTotalJams() < 250)
		{
			messageText.text = "Not enough jams";
			continueMenuRef.setCanPressAnyButton(true);
			yield return new WaitForSeconds(2.0f);
			isPressed = false;
			messageText.text = string.Empty;
		}
		else
		{
			gameOverMenuRef.playButtonSound();

			transform.localScale = new Vector3(8.05f, 6.9f, 6.9f);
			yield return new WaitForSeconds(0.2f);
			transform.localScale = new Vector3(7, 6, 6);

			GameModeAndLevel.current.setTotalJams(-250);
			GameModeAndLevel.current.setShouldContinue(true);

			jamCountRef.updateCount();
			
			yield return new WaitForSeconds(0.2f);
			// The scene name is "Level" followed by the current level number, so level 3 loads
			// "Level3". The save runs right after the load has started.
			SceneManager.LoadSceneAsync("Level" + GameModeAndLevel.current.getCurrentLevel().ToString());

			SaveLoad.Save();
		}
		
	}

}
