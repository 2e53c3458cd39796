/*
 * Touch callbacks sent by TouchLogic2D; the Anywhere ones fire after the tracked touch leaves the
 * object.
 */
using UnityEngine;

public interface ITouchable2D
{
	void OnTouchBegan(Vector2 point);
	void OnTouchEnded();
	void OnTouchMoved(Vector2 point);
	void OnTouchStayed(Vector2 point);
	
	void OnTouchEndedAnywhere();
	void OnTouchMovedAnywhere(Vector2 point);
	void OnTouchStayedAnywhere();
}
