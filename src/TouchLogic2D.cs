/*
 * Each frame, raycasts every touch into the 2D scene and forwards the touch phase to an
 * ITouchable2D component on the hit collider. It remembers the last touched object and the index
 * of the touch that began on it. When that touch leaves every collider, the object still receives
 * the Anywhere callbacks.
 */
using UnityEngine;

public class TouchLogic2D : MonoBehaviour
{
	public static int currTouch = 0;
	
	private RaycastHit2D hit;
	
	private ITouchable2D touchedObject;
	
	private int touch2Watch = 64;
	
	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
		for (int i = 0; i < Input.touchCount; i ++) 
		{
			currTouch = i;
			// A zero direction makes the ray test only the point under the touch.
			hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.GetTouch (i).position), Vector2.zero);
			if (hit.collider != null) 
			{
				// A hit without an ITouchable2D sets touchedObject to null, dropping the tracked
				// object.
				touchedObject = hit.collider.gameObject.transform.GetComponent (typeof(ITouchable2D)) as ITouchable2D;
				if (touchedObject != null) 
				{
					switch (Input.GetTouch (i).phase) 
					{
						case TouchPhase.Began :
								touchedObject.OnTouchBegan (hit.centroid);
								// Records which touch index began on the object.
								touch2Watch = currTouch;
								break;
						case TouchPhase.Ended :
								touchedObject.OnTouchEnded ();
								break;
						case TouchPhase.Moved :
								touchedObject.OnTouchMoved (hit.centroid);
								break;
						case TouchPhase.Stationary :
								touchedObject.OnTouchStayed (hit.centroid);
								break;
					}
				}
			} 
			else if (touchedObject != null && touch2Watch == currTouch) 
			{
				// Reached when no collider is hit; only the recorded touch reaches the stored
				// object.
				switch (Input.GetTouch (i).phase) 
				{
					case TouchPhase.Ended:
						touchedObject.OnTouchEndedAnywhere ();
						// Clearing the object stops further Anywhere calls once the touch ends.
						touchedObject = null;
						break;
					case TouchPhase.Moved:
						touchedObject.OnTouchMovedAnywhere (Camera.main.ScreenToWorldPoint (Input.GetTouch (i).position));
						break;
					case TouchPhase.Stationary:
						touchedObject.OnTouchStayedAnywhere ();
						break;
				}
			}
		}
	}
}
