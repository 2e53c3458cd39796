/*
 * Returns from the level list to the start screen, shrinking the button for 0.2 seconds before the
 * scene load starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackToStartButton : MonoBehaviour
{

    public Levels levelsRef;
    private bool isPressed;

    void Start()
    {
        isPressed = false;
    }
    

    public void buttonPressed()
    {
        // isPressed blocks repeat presses, and the Levels check blocks a back press once a level
        // button has already been chosen.
        if (!isPressed && !levelsRef.getIsLevelSelected()) {
			isPressed = true;
			levelsRef.backButtonPressed ();
			StartCoroutine (buttonPressedDelay ());
		}
    }

    IEnumerator buttonPressedDelay()
    {
        transform.localScale = new Vector3(0.8f, 0.8f, 1f);
		yield return new WaitForSeconds(.2f);
        transform.localScale = new Vector3(1f, 1f, 1f);

		SceneManager.LoadSceneAsync("StartScreen");
    }
}
