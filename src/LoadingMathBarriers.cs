/*
 * Shows the loading screen for 2.5 seconds after start, then hides it and reveals the start
 * button.
 */
using UnityEngine;
using System.Collections;

public class LoadingMathBarriers : MonoBehaviour {

	public MathBarrier[] barriers;
	public GameObject loadingScreen;

	public GameObject startButton;
	private int length;
	private int currentBarrier;

	// Use this for initialization
	void Start () {
	
		length = barriers.Length;
		StartCoroutine (startDelay ());

	}


	/// <summary>
	/// Generates one barrier per half second, restarting itself until the last index is done; with
	/// three barriers the screen hides at 1.5 seconds. Needs a non-empty array.
	/// </summary>
	IEnumerator loadDelay()
	{
		barriers [currentBarrier].generateQuestionAndAnswer ();
		yield return new WaitForSeconds (.5f);
		currentBarrier++;

		if (currentBarrier < length) 
		{
			StartCoroutine(loadDelay());
		
		}else
		{
			loadingScreen.SetActive(false);
			startButton.SetActive(true);
		
		}



	}

	IEnumerator startDelay()
	{
		yield return new WaitForSeconds (2.5f);
		loadingScreen.SetActive(false);
		startButton.SetActive(true);

	}

}
