/*
 * Drives a level-select screen that shows level buttons fifteen per page. It shows or hides the
 * left and right page arrows at the first and last pages, and writes a page counter. Page changes
 * arrive through the arrow scripts, which forward a press only while canPressPageButton is true.
 * Each page turn closes that lock for 0.2 seconds, and choosing a level or going back closes it
 * with nothing here that reopens it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Levels : MonoBehaviour {

	private bool canPressPageButton;
	private bool isLevelSelected;
	private LevelButton[] levelButtons = new LevelButton[15];

	private int page = 1;
	private int totalPage = 1;
	private int totalLevels = 10;

	public GameObject comingSoonObject;

	// references
	public Text pageNumberTextRef;
	public LevelsLeftPageButton leftPageButtonRef;
	public LevelsRightPageButton rightPageButtonRef;

	// Use this for initialization
	void Start () {
		GameObject levelButtonObject = GameObject.Find("LevelButtons");
		// Replaces the field's initial array with the LevelButton components found under the
		// LevelButtons object, in hierarchy order.
		levelButtons = levelButtonObject.GetComponentsInChildren<LevelButton>();
		updatePage();
		// Sets the arrows for the starting page; with page and totalPage both 1, both arrows are
		// hidden.
		if (page == 1) {
			leftPageButtonRef.gameObject.SetActive(false);
			if (totalPage == 1) {
				rightPageButtonRef.gameObject.SetActive(false);
			}
		} else if (page == totalPage) {
			leftPageButtonRef.gameObject.SetActive(true);
			rightPageButtonRef.gameObject.SetActive(false);
		} else {
			leftPageButtonRef.gameObject.SetActive(true);
			rightPageButtonRef.gameObject.SetActive(true);
		}
		canPressPageButton = true;
		Music.playStartMusic();
	}
	
	/// <summary>
	/// Page 2 shows only the coming-soon object. Any other page fills the slots from startLevel: on
	/// page 1 startLevel is 1, so slots 0-9 show levels 1-10 and slots 10-14 hide because
	/// totalLevels is 10.
	/// </summary>
	private void updatePage() {
		if (page == 2) {
			// Indices 0 to 14 are read, so the LevelButtons object needs at least 15 LevelButton
			// children.
			for (int i = 0; i < 15; i++) {
				levelButtons[i].gameObject.SetActive(false);
			}
			comingSoonObject.SetActive(true);
		} else {
			comingSoonObject.SetActive(false);
			int startLevel = 15 * (page - 1) + 1;
			for (int i = 0; i < 15; i++) {
				if (startLevel + i <= totalLevels) {
					levelButtons[i].gameObject.SetActive(true);
					levelButtons[i].setLevel(startLevel + i);
				} else {
					levelButtons[i].gameObject.SetActive(false);
				}
			}
		}
		// For example "1/1" with the default values.
		pageNumberTextRef.text = page.ToString() + "/" + totalPage.ToString();
	}

	IEnumerator delayCanPressPageButton() {
		yield return new WaitForSeconds(0.2f);
		canPressPageButton = true;
	}

	public void leftPageButtonPressed() {
		GetComponent<AudioSource>().Play();
		// Arrow presses within the next 0.2 seconds are ignored until the coroutine sets the flag
		// back.
		canPressPageButton = false;
		StartCoroutine(delayCanPressPageButton());
		page--;
		// Moving left always leaves a later page, so the right arrow is shown and the left one
		// hides on page 1.
		if (page == 1) {
			leftPageButtonRef.gameObject.SetActive(false);
			rightPageButtonRef.gameObject.SetActive(true);
		} else {
			rightPageButtonRef.gameObject.SetActive(true);
		}
		updatePage();
	}

	public void rightPageButtonPressed() {
		GetComponent<AudioSource>().Play();
		canPressPageButton = false;
		StartCoroutine(delayCanPressPageButton());
		page++;
		// Moving right always leaves an earlier page, so the left arrow is shown and the right one
		// hides on the last page.
		if (page == totalPage) {
			leftPageButtonRef.gameObject.SetActive(true);
			rightPageButtonRef.gameObject.SetActive(false);
		} else {
			leftPageButtonRef.gameObject.SetActive(true);
		}
		updatePage();
	}

	public void levelButtonSelected() {
		// No code here sets this flag back, so the arrows stay locked after a level is chosen.
		canPressPageButton = false;
		isLevelSelected = true;
		GetComponent<AudioSource>().Play();
	}

	public void backButtonPressed() {
		GetComponent<AudioSource>().Play();
		isLevelSelected = true;
		canPressPageButton = false;
	}

	public bool getCanPressPageButton() {
		return canPressPageButton;
	}

	public bool getIsLevelSelected() {
		return isLevelSelected;
	}

}
