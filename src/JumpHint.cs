/*
 * Shows a jump tutorial tied to the player body's z position during play: the arrow and text
 * appear from z 40, are hidden from z 55, the arrow flashes for one second from z 57.5, and it
 * flashes again from z 69.5 before the whole hint switches itself off. Every step only fires while
 * z is still below 71.
 */
using UnityEngine;
using System.Collections;

public class JumpHint : MonoBehaviour {

	public GameManager gameManagerRef;
	public GameObject jumpArrow;
	public GameObject hintText;
	public Transform bodyTransform;

	private bool shownFirstArrow;
	private bool shownSecondArrow;
	private bool isShowing;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	

		if (gameManagerRef.getState () == GameManager.GAME_STATE_PLAY) {
		
			if(isShowing == false)
			{
			
			
                if (bodyTransform.position.z >= 40f && bodyTransform.position.z < 71f) {

					isShowing = true;
			
				    jumpArrow.SetActive(true);
			
					hintText.SetActive(true);
		
					
		
				}					
			
			
			
			}else
			{
			
			    if (bodyTransform.position.z >= 55f && bodyTransform.position.z < 71f) {			
			
				if(shownFirstArrow == false)
				{
				
					jumpArrow.SetActive(false);
					hintText.SetActive(false);
				
					if (bodyTransform.position.z >= 57.5f && bodyTransform.position.z < 71f) {
					
						StartCoroutine(showFirstArrow());
						// Setting the flag right after starting the coroutine keeps the flash to a
						// single start, though the body stays inside the range for many frames.
						shownFirstArrow = true;
					}
				
				
				}else if(shownSecondArrow == false)
                {
                    if (bodyTransform.position.z >= 69.5f && bodyTransform.position.z < 71f)
                    {
                        StartCoroutine(showSecondArrow());
                        shownSecondArrow = true;
                    }
                    
                }
			
			
                }
			
			}
		
		
		}
	
	}
	
	
	IEnumerator showFirstArrow()
	{
	
		jumpArrow.SetActive (true);
		yield return new WaitForSeconds (1f);
		jumpArrow.SetActive (false);
	
	}
	
	
	IEnumerator showSecondArrow()
	{
	
		jumpArrow.SetActive (true);
		yield return new WaitForSeconds (1f);
		gameObject.SetActive (false);	
	
	}

}
