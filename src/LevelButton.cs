/*
 * Acts as one button in the level list, filled by Levels through setLevel. Levels above the
 * highest unlocked one show a lock and stay unpressable, while others show their number and a
 * check if completed. A click pauses the music and tells Levels a level was chosen, which blocks
 * further level and back presses. It then loads the scene named "Level" plus the number, after a
 * short animation and a further second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelButton : MonoBehaviour {

    public Text levelText;

	public GameObject lockObject, checkObject;

	private Levels levelsRef;

    private int level;

    private bool canPress;

    // Use this for initialization
    void Start() {
		GameObject levelsObject = GameObject.Find ("Levels");
		levelsRef = levelsObject.GetComponent<Levels> ();
    }

	//called from outside world to set the props of this level button
    public void setLevel(int pLevel) {
        // With a max level of 4, pLevel 5 is locked; level and canPress keep their defaults, so
        // clicks are ignored.
        if (pLevel > GameModeAndLevel.current.getMaxLevel()) {
            lockObject.SetActive(true);
        }
        else {
            level = pLevel;
            levelText.text = "" + level;
            canPress = true;
			if (GameModeAndLevel.current.getLevelCompleted (pLevel)) {
				checkObject.SetActive (true);

			}
        }
    }

    public void buttonClicked() {
		if (canPress && !levelsRef.getIsLevelSelected()) {
			Music.pauseMusic ();
			levelsRef.levelButtonSelected ();
			StartCoroutine (buttonClickDelay ());

		}
    }

	IEnumerator buttonClickDelay() {
		transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
		yield return new WaitForSeconds(0.2f);
		transform.localScale = new Vector3(0.8f, 0.8f, 1f);

		// The chosen level is stored before loading, so the game-over menu later reads this level
		// number.
		GameModeAndLevel.current.setCurrentLevel(level);

		//quick solution
		yield return new WaitForSeconds(1f);

		SceneManager.LoadSceneAsync("Level" + level);
	}
}
