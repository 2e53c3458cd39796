using UnityEngine;


/*
 * Types: JUMP = 0, TURN_LEFT = 1, TURN_RIGHT = 2
 */

public class ControlButtons : MonoBehaviour, ITouchable2D {
	public Body bodyRef;

	public int type;

	public static int JUMP = 0, TURN_LEFT = 1, TURN_RIGHT = 2;

	// TouchLogic2D hands on a touch that begins on this button's 2D collider.
	public void OnTouchBegan(Vector2 point)
	{
		if (type == JUMP) {
			bodyRef.jump ();
		} else if (type == TURN_LEFT) {
			bodyRef.turnLeft ();
		} else if (type == TURN_RIGHT) {
			bodyRef.turnRight ();
		}
	}

	public void OnTouchEnded() {}
	public void OnTouchMoved(Vector2 point) {}
	public void OnTouchStayed(Vector2 point) {}
	public void OnTouchEndedAnywhere() {}
	public void OnTouchMovedAnywhere(Vector2 point) {}
	public void OnTouchStayedAnywhere() {}
}
