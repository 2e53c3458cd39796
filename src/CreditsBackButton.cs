/*
 * Handles the credits back button: the first press shrinks it to 80% for 0.2 seconds, restores it,
 * then loads the StartScreen scene asynchronously, while isPressed ignores later presses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CreditsBackButton : MonoBehaviour
{
    private bool isPressed;

    void Start()
    {
    }

    public void buttonPressed()
    {
        if (isPressed == false)
        {
            isPressed = true;
            StartCoroutine(buttonPressedDelay());
        }
    }

    IEnumerator buttonPressedDelay()
    {
        transform.localScale = new Vector3(0.8f, 0.8f, 1);
        yield return new WaitForSeconds(0.20f);
        transform.localScale = new Vector3(1, 1, 1);
        SceneManager.LoadSceneAsync("StartScreen");
    }
}
