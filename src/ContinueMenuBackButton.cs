/*
 * Handles the back choice on the continue panel. A press that passes the guard plays a sound,
 * enlarges the button for 0.2 seconds, hides the continue panel and, 0.1 seconds later, shows the
 * game over menu.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;

public class ContinueMenuBackButton : MonoBehaviour {

	public ContinueMenu continueMenuRef;
	public GameOverMenu gameOverMenuRef;
	public Text messageText;
	bool isPressed;

	// Use this for initialization
	void Start () {
		
	}
	
	public void buttonPressed()
	{
		// Two flags are checked: the button's own flag and the panel's shared flag. A second tap,
		// or a tap on another continue button, is ignored until this press has finished.
		if(!isPressed && continueMenuRef.getCanPressAnyButton())
		{
			isPressed = true;
			continueMenuRef.setCanPressAnyButton(false);			
			
			gameOverMenuRef.playButtonSound();

			StartCoroutine(buttonPressedDelay());

			messageText.text = string.Empty;
		}
	}

	IEnumerator buttonPressedDelay()
	{
		transform.localScale = new Vector3(8.05f, 6.9f, 6.9f);

		yield return new WaitForSeconds(0.2f);

		transform.localScale = new Vector3(7, 6, 6);

		isPressed = false;		
		
		continueMenuRef.hide();

		yield return new WaitForSeconds(0.1f);

		gameOverMenuRef.show();
	}

}
