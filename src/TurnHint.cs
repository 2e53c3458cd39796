/*
 * Runs a turn tutorial from the player body's position during play: arrows and text appear at z 82
 * to 100 and are hidden from z 97. The left arrow then flashes for one second at z 104.5 to 106,
 * and once x reaches -36.5 the right arrow flashes before the hint switches itself off.
 */
using UnityEngine;
using System.Collections;

public class TurnHint : MonoBehaviour {

	public GameManager gameManagerRef;
	public GameObject leftArrow;
	public GameObject rightArrow;
	public GameObject hintText;
	public Transform bodyTransform;
	
	private bool isShowing;
	private bool shownLeftArrow;
	private bool shownRightArrow;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	

		if (gameManagerRef.getState () == GameManager.GAME_STATE_PLAY) {
		
		
			if(isShowing == false)
			{
			
			
				if(bodyTransform.position.z >= 82f && bodyTransform.position.z < 100f)
				{
				
					isShowing = true;
				
					leftArrow.SetActive(true);
					rightArrow.SetActive(true);
					hintText.SetActive(true);
				
				}
			
			
			
			}else
			{
			
				if(shownLeftArrow == false)
				{
				
					if(bodyTransform.position.z >= 97f && bodyTransform.position.z < 106f)
					{

						leftArrow.SetActive(false);
						rightArrow.SetActive(false);
						hintText.SetActive(false);

						if(bodyTransform.position.z >= 104.5f && bodyTransform.position.z < 106f)
						{
						
							StartCoroutine(showLeftArrow());
						
						}
					
					
					}
				
				
				}else if(shownRightArrow == false)
				{
			
					if(bodyTransform.position.x <= -36.5f)
					{
					
						StartCoroutine(showRightArrow());
					
					}
				
				
				}
			
			
			}
		
		
		}
	
	}
	
	
	IEnumerator showLeftArrow()
	{
	
		// Set before the first yield, which StartCoroutine runs at once, so Update sees the flag
		// on the next frame and starts this only once.
		shownLeftArrow = true;
		leftArrow.SetActive (true);
		yield return new WaitForSeconds (1f);
		leftArrow.SetActive (false);
	
	}
	
	
	IEnumerator showRightArrow()
	{
	
		shownRightArrow = true;
		rightArrow.SetActive (true);
		yield return new WaitForSeconds (1f);
		gameObject.SetActive (false);	
	
	}

}
