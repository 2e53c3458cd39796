/*
 * Animates a character that waits for the player body to come within 8.5 units, runs 12 units
 * along its parent's forward axis over 2.5 seconds while dropping banana peels, then turns round
 * and idles. Once the player is more than 7 units away, the component disables itself. Animator
 * bools are set until the matching state plays, then cleared.
 */
using UnityEngine;
using System.Collections;

public class SchoolBoyBanana : MonoBehaviour {

	/// <summary>
	/// Hashes of full state paths, compared with fullPathHash to tell which base layer state is
	/// playing.
	/// </summary>
	static int idleState = Animator.StringToHash("Base Layer.Idle");
	static int runState = Animator.StringToHash("Base Layer.Run");	
	
	
	
	public GameObject bananaPeel;
	
	private Transform playerTransform;
	private Animator anim;
	private AnimatorStateInfo currentBaseState;
	
	private Vector3 finishedPos;
	private static float bananaTimeInterval = 0.8F;
	private float bananaTimer;
	private float randomizer;
	
	private bool isWaiting;
	private bool isFinished;
	private bool isIdled;
	
	// Use this for initialization
	void Start () {
	
		playerTransform = GameObject.Find("ToastGirl/Body").transform;
		
		anim = GetComponent<Animator> ();
		
		isWaiting = true;
		isFinished = false;
		
		// Fixed at start from the parent's forward axis, so the object needs a parent; with the
		// parent facing +z, a start at z 50 gives a target at z 62.
		finishedPos = transform.position + transform.parent.forward * 12F;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		currentBaseState = anim.GetCurrentAnimatorStateInfo (0);
		
		if (isWaiting)
		{
			
			if(Vector3.Distance(transform.position, playerTransform.position) <= 8.5f)
			{
				
				// The run only begins when the animator is out of transition and not already
				// running, so a player in range may wait a frame or more.
				if(currentBaseState.fullPathHash != runState && anim.IsInTransition(0) == false)
				{
					
					anim.SetBool ("Run", true);
					transform.localRotation = Quaternion.Euler(0F, 0F, 0F);
					StartCoroutine(moveRoutine());
					isWaiting = false;

				}
				
				
				
				
			}
			
		
		}else
		{
			if(isFinished == false)
			{
			
				if(currentBaseState.fullPathHash == runState && anim.IsInTransition(0) == false)
				{
					anim.SetBool ("Run", false);
				}
			
			    bananaTimer += Time.deltaTime;
				
				// The timer is reset to zero rather than reduced, so any overshoot past 0.8 is
				// dropped; over the 2.5 second run this gives about three peels.
				if(bananaTimer >= bananaTimeInterval)
				{
					
					randomizer = Random.value;
					
					GameObject peel = Instantiate (bananaPeel, transform.position + new Vector3 (0f,.5f,0f) - .03F * transform.parent.forward, Quaternion.identity);
					
					if(randomizer < 0.5f)
					{
						// Random.Range with floats includes both ends, giving a sideways velocity
						// of 0 to 4 to the right here or to the left in the other branch; the peel
						// prefab needs a Rigidbody.
						Vector3 sideways = transform.parent.right * Random.Range(0,4F);
						peel.GetComponent<Rigidbody>().AddForce(sideways,ForceMode.VelocityChange);
	
					}else
					{
						Vector3 sideways = -transform.parent.right * Random.Range(0,4F);
						peel.GetComponent<Rigidbody>().AddForce(sideways,ForceMode.VelocityChange);
					}
					
					
					bananaTimer = 0F;
					
				}
				
				
			}else
			{
				
				
				if(isIdled == false)
				{
					if(currentBaseState.fullPathHash != idleState)
					{
						
						if (anim.IsInTransition (0) == false) {
							anim.SetBool ("Idle", true);
							transform.localRotation = Quaternion.Euler (0F, 180F, 0F);
						}
						
					}else 
					{
						if(currentBaseState.fullPathHash == idleState && anim.IsInTransition(0) == false)
						{
							anim.SetBool ("Idle", false);
							// Once idle, the branch below switches him off when the player is 7 units away.
							isIdled = true;
						}
					}
					
					
				}else
				{
					
					if(Vector3.Distance(transform.position, playerTransform.position) > 7F)
					{
						
						enabled = false;
					}
					
				}
				
				
				
			}
			
			
			
		
		}

	}
	
	
	IEnumerator moveRoutine()
	{
		
		
		yield return MoveObject(transform, transform.position, finishedPos, 2.5F);
		
		
		isFinished = true;
		
		
		
	}
	
	
	IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		
		float i = 0.0f;
		float rate = 1.0f / time;
		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
		
		
	}

}
