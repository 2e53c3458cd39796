/*
 * Writes "Level " plus the current level number into a text field once, at start.
 */
using UnityEngine;
using UnityEngine.UI;

 public class GameOverLevelDisplay : MonoBehaviour {

    public Text levelText;

	// Use this for initialization
	void Start () {
        levelText.text = "Level " + GameModeAndLevel.current.getCurrentLevel().ToString();
	}
}
