/*
 * Starts the game and hides the start button on request, then, the first time the game manager
 * reports game over, loads the GameOver scene 2.5 seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class GameMenu : MonoBehaviour {

	public GameObject startButtonRef;
	public GameManager gameManagerRef;




	private bool isGameOverShowing;

	// Use this for initialization
	private void Start () {
	
	}
	

	// Update is called once per frame
	private void Update () {
		if (gameManagerRef.getState () == GameManager.GAME_STATE_GAMEOVER && isGameOverShowing == false) {
			showGameOver ();
			// Without this flag every later game-over frame would start another delayed scene
			// load.
			isGameOverShowing = true;
		}
	}

	public void startButtonClicked()
	{
		gameManagerRef.startGame ();
		startButtonRef.SetActive (false);
	}





	private void showGameOver()
	{
		StartCoroutine (gameOverRoutine ());

	}

	IEnumerator gameOverRoutine()
	{
		yield return new WaitForSeconds(2.5f);
		SceneManager.LoadScene ("GameOver");

	}








}
