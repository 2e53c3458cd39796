/*
 * Hides tutorial hints when the run is a continue: a last-continue value of 1 hides the tilt hint,
 * 2 hides tilt and jump, and any other value hides all three.
 */
using UnityEngine;

public class Hints : MonoBehaviour {

	public GameObject tiltHintObject;
	public GameObject jumpHintObject;
	public GameObject turnHintObject;
		
	// Use this for initialization
	void Start () {

		if (GameModeAndLevel.current.getShouldContinue ()) {
		
			if (GameModeAndLevel.current.getLastContinue () == 1) {

				tiltHintObject.SetActive (false);
			
			} else if (GameModeAndLevel.current.getLastContinue () == 2) {
			
				tiltHintObject.SetActive(false);
				jumpHintObject.SetActive(false);

			
			} else {
			
				tiltHintObject.SetActive(false);
				jumpHintObject.SetActive(false);
				turnHintObject.SetActive(false);
			
			}
		
		}

	
	}
	

}
