/*
 * Shows the tilt hint during play once the player body reaches z -15, and deactivates the whole
 * hint object at z 5, so the hint stays up across those 20 units.
 */
using UnityEngine;

public class TiltHint : MonoBehaviour {

	public GameManager gameManagerRef;
	public GameObject phoneImage;
	public GameObject hintText;
	public Transform bodyTransform;

	private bool isShowing;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	

		if (gameManagerRef.getState () == GameManager.GAME_STATE_PLAY) {
		
		
			if(isShowing == false)
			{
			
				if(bodyTransform.position.z >= -15f)
				{
					isShowing = true;
					phoneImage.SetActive(true);
					hintText.SetActive(true);
		
					
		
				}					
			
			
			}else
			{
			
				if(bodyTransform.position.z >= 5f)
				{
			
				    gameObject.SetActive(false);
			
				}
			}
		
		
		}
	
	}
	
	
	
	

}
