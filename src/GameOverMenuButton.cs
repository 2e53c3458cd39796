/*
 * Acts as one of the end-of-level buttons, with type picking the action. A click is accepted only
 * when neither this button nor any other on the menu has been pressed. After a 0.2 second press
 * animation it sets the scene to load in GameModeAndLevel, or for CONTINUE swaps this menu for the
 * continue menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


/*
 * Types: REPLAY = 0, NEXT_LEVEL = 1, LEVELS_MENU = 2, CONTINUE = 3
 */
 
public class GameOverMenuButton : MonoBehaviour {
	public GameOverMenu gameOverMenuRef;
	public ContinueMenu continueMenuRef;

	public int type;

	private bool isPressed;

	public static int REPLAY = 0, NEXT_LEVEL = 1, LEVELS_MENU = 2, CONTINUE = 3;

	void Start() {
		// Level 10 has no next level, so the next-level button is removed there.
		if (type == NEXT_LEVEL && GameModeAndLevel.current.getCurrentLevel() == 10) {
			gameObject.SetActive (false);
		}
	}

	public void buttonClicked()
	{
		if (!gameOverMenuRef.getIsAnyButtonPresed () && !isPressed) {
			isPressed = true;
			gameOverMenuRef.anyButtonPressed ();
			StartCoroutine (buttonPressedDelay ());
		}
	}
		
	IEnumerator buttonPressedDelay()
	{
		transform.localScale = new Vector3(8.05f, 6.9f, 6.9f);
		yield return new WaitForSeconds(.2f);
		transform.localScale = new Vector3(7.0f, 6.0f, 6.0f);

		switch (type) {

		case 0:
			GameModeAndLevel.current.setSceneToLoad(GameModeAndLevel.current.getCurrentLevel());
			Ads.increaseNumOfGames ();
			break;
		case 1:
			// The current level is advanced first, so level 3 becomes 4 and scene 4 is requested.
			GameModeAndLevel.current.setCurrentLevel(GameModeAndLevel.current.getCurrentLevel() + 1);
			GameModeAndLevel.current.setSceneToLoad(GameModeAndLevel.current.getCurrentLevel());
			Ads.increaseNumOfGames ();
			break;
		case 2:
			GameModeAndLevel.current.setSceneToLoad(0);
			Ads.increaseNumOfGames ();
			break;
		case 3:
			gameOverMenuRef.hide ();
			// CONTINUE clears its own lock because the menu may be shown again; hide has already
			// locked the menu, and the 0.1 second wait lets it move away before the continue menu
			// appears.
			isPressed = false;
			yield return new WaitForSeconds(.1f);
			continueMenuRef.show ();
			break;
		}
	}
}
