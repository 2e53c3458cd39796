/*
 * Shows the total jam count as "x" followed by the number, at start and whenever updateCount is
 * called after the total changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class JamCount : MonoBehaviour {
	public Text jamCountText;

	// Use this for initialization
	void Start () {

		jamCountText.text = "x" + GameModeAndLevel.current.getTotalJams();

	}

	public void updateCount() {
		jamCountText.text = "x" + GameModeAndLevel.current.getTotalJams();
	}
}
