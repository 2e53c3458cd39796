/*
 * Start-screen button that plays the start music. On its first press it plays a click, briefly
 * enlarges itself, and then loads Levels.
 */
using UnityEngine;
using System.Collections;

public class StartScreenStartButton : MonoBehaviour
{
	private bool isPressed;
	
	// Use this for initialization
	void Start()
	{
		Music.playStartMusic ();
	}
	
	public void pressed()
	{
		// isPressed is never cleared, so only the first press acts.
		if (!isPressed) 
		{
			isPressed = true;
			GetComponent<AudioSource> ().Play ();
			StartCoroutine (buttonPressDelay ());
		}
	}
	
	IEnumerator buttonPressDelay()
	{
		// Each axis is 1.1 times the resting scale of 11, 9.5, 9, held for 0.25 s.
		transform.localScale = new Vector3 (12.1f, 10.45f, 9.9f);
		yield return new WaitForSeconds (0.25f);
		transform.localScale = new Vector3 (11, 9.5f, 9f);
		UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("Levels");
	}
}
