/*
 * Moves the continue panel between an on-screen and an off-screen position, and keeps the flag
 * that every continue button checks and clears before it acts on a press.
 */
using UnityEngine;

public class ContinueMenu : MonoBehaviour {
	bool canPressAnyButton;


	Vector3 showPos = new Vector3(0, 0, 3);
	Vector3 hidePos = new Vector3(6, 0, 3);



	// Use this for initialization
	void Start () 
	{
		
		
	}

	public void show()
	{
		transform.position = showPos;
		canPressAnyButton = true;		
	}

	public void hide()
	{
		transform.position = hidePos;
		canPressAnyButton = false;
	}



	public void setCanPressAnyButton(bool pBool)
	{
		canPressAnyButton = pBool;
	}

	public bool getCanPressAnyButton()
	{
		return canPressAnyButton;
	}

}
