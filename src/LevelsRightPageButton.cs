/*
 * Passes a right-arrow press on to Levels, but only while its page lock is open.
 */
using UnityEngine;

public class LevelsRightPageButton : MonoBehaviour {

	// references
	public Levels levelsRef;

	// Use this for initialization
	void Start () {
	
	}
	
	public void buttonPressed() {
		if (levelsRef.getCanPressPageButton()) {
			levelsRef.rightPageButtonPressed();
		}
	}
}
