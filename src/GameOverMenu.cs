/*
 * Sets up the end-of-level menu from the shared game state. On a win it records the level as
 * completed, passes on the jams earned, hides the continue button and plays a random win jingle.
 * On a loss it hides the next-level button and plays the lose sound. Progress is saved after
 * either branch, then the Win or Lose animator flag is raised and later cleared in FixedUpdate.
 * show and hide move the menu and set the shared lock that GameOverMenuButton checks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameOverMenu : MonoBehaviour
{
	public GameObject continueButtonRef, nextLevelButtonRef, winToastRef, loseToastRef;
	public JamCount jamCountRef;
	public Text gameOverTextRef, scoreTextRef;

	public Animator animRef;

	/// <summary>
	/// showPos places the menu in view, and hidePos shifts it 6 units along x, out of view.
	/// </summary>
	private Vector3 showPos = new Vector3(0, 0, 3), hidePos = new Vector3(6, 0, 3);
	AudioSource[] soundsList;
    /// <summary>
    /// Full-path hashes, compared against the fullPathHash of layer 0 to tell which state is
    /// playing.
    /// </summary>
    private static int winState = Animator.StringToHash("Base Layer.Win");
    private static int loseState = Animator.StringToHash("Base Layer.Lose");
    private AnimatorStateInfo currentBaseState;   // 引用base layer;

	/// <summary>
	/// A shared lock for every button on this menu; while true, clicks are ignored.
	/// </summary>
	private bool isAnyButtonPressed;

	//Sounds are 0 = win, 1 = lose, 2 = jamEnding1, 3 = jamEnding2, 4 = buttonPress
	void Start ()
	{
		soundsList = GetComponents<AudioSource> ();
		if (GameModeAndLevel.current.getWin ()) {  // Win Animation
			//turn off toast
			loseToastRef.SetActive (false);

			//do game data manipulations
			GameModeAndLevel.current.setMaxLevel (GameModeAndLevel.current.getCurrentLevel ());
			GameModeAndLevel.current.setCompletedLevel (GameModeAndLevel.current.getCurrentLevel ());
			GameModeAndLevel.current.setTotalJams (GameModeAndLevel.current.getJamsEarnedLast ());

			//get rid of continue button
			continueButtonRef.SetActive (false);

			//set text
			gameOverTextRef.text = "SUCCESS!";
			scoreTextRef.text = "Jams earned:  " + GameModeAndLevel.current.getJamsEarnedLast() +
				"\nTotal Jams:  " + GameModeAndLevel.current.getTotalJams ();

			jamCountRef.updateCount ();
		

			// Random.Range with ints excludes the upper bound, so this picks 0 or 1 with equal
			// chance, choosing between the two ending jingles.
			if (Random.Range (0, 2) == 1) {
				StartCoroutine (winSoundRoutine1 ());
			} else {
				StartCoroutine (winSoundRoutine2 ());
			}

		} else {
			winToastRef.SetActive (false);
			
			//turn off continue button if this is the last time user gets to continue
			if (GameModeAndLevel.current.getLastContinue() == 0) {
				continueButtonRef.SetActive (false);
			}

			//turn off next level button
			nextLevelButtonRef.SetActive (false);

			//play sound
			gameOverTextRef.text = "FAIL.";
			soundsList [1].Play ();
			StartCoroutine (loseSoundRoutine());

		}




		//save
		SaveLoad.Save ();




		// Win Animation
		currentBaseState = animRef.GetCurrentAnimatorStateInfo (0);
		// The flag is only set when the animator is neither already in the target state nor
		// mid-transition, which avoids restarting it.
		if (GameModeAndLevel.current.getWin ()) {
			if (currentBaseState.fullPathHash != GameOverMenu.winState) {
				if (!animRef.IsInTransition (0)) {
					animRef.SetBool ("Win", true);
				}
			}
		} else {
			if (currentBaseState.fullPathHash != GameOverMenu.loseState) {
				if (!animRef.IsInTransition (0)) {
					animRef.SetBool ("Lose", true);
				}
			} 
		}
	}


	void FixedUpdate() {
		currentBaseState = animRef.GetCurrentAnimatorStateInfo (0);
		// Resetting the bool once the state is reached keeps the transition from firing again when
		// the state ends.
		if (currentBaseState.fullPathHash == GameOverMenu.winState) {
			if (!animRef.IsInTransition (0)) {
				animRef.SetBool ("Win", false);
			}
		} else if (currentBaseState.fullPathHash == GameOverMenu.loseState) {
			if (!animRef.IsInTransition (0)) {
				animRef.SetBool ("Lose", false);
			}
		}

	}
	public void show() {
		transform.position = showPos;
		isAnyButtonPressed = false;
	}

	public void hide() {
		transform.position = hidePos;
		// Hiding also locks the buttons, so clicks on the off-screen menu do nothing until show
		// clears the lock.
		isAnyButtonPressed = true;
	}

	public void playButtonSound() {
		soundsList [4].Play ();
	}


	public void anyButtonPressed() {
		playButtonSound ();
		isAnyButtonPressed = true;
	}

	public bool getIsAnyButtonPresed() {
		return isAnyButtonPressed;
	}
	/// <summary>
	/// Both win routines play the win sound and then, after 1.3 seconds, one of the two jam endings
	/// (index 2 or 3).
	/// </summary>
	IEnumerator winSoundRoutine1() {
		soundsList [0].Play ();
		yield return new WaitForSeconds (1.3f);
		soundsList [2].Play ();
	}

	IEnumerator winSoundRoutine2() {
		soundsList [0].Play ();
		yield return new WaitForSeconds (1.3f);
		soundsList [3].Play ();
	}

	IEnumerator loseSoundRoutine() {
		soundsList [1].Play ();
		yield return new WaitForSeconds (1.3f);
	}
}
