/*
 * Reveals the start button 2.5 seconds after start and then deactivates this loading screen
 * object.
 */
using UnityEngine;
using System.Collections;

public class LoadingScreen : MonoBehaviour {

	public GameObject startButton;


	// Use this for initialization
	void Start () {
	

		StartCoroutine (startDelay ());
	}


	IEnumerator startDelay()
	{
		yield return new WaitForSeconds (2.5f);
		startButton.SetActive(true);

		gameObject.SetActive(false);

	}


}
