/*
 * drop detaches the object, enables its collider and adds a Rigidbody. After that, Update waits
 * for the player to fall and then applies one velocity change that throws it forward and upward.
 */
using UnityEngine;

public class Toast : MonoBehaviour {

	public Player playerRef;
	Rigidbody rb;
	bool isRBMade;
	bool isForceApplied;

	// Use this for initialization
	void Start () {
		GetComponent<Collider>().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(playerRef.getState() == Player.PLAYER_STATE_FALL && isRBMade && rb != null && !isForceApplied)
		{
			rb.mass = 1;
			rb.useGravity = true;
			rb.isKinematic = false;
			// Half of the forward x and z is kept, and 0.6 is added upward. isForceApplied makes
			// sure this happens only once.
			rb.AddForce(transform.forward.x*0.5f, transform.forward.y+0.6f, transform.forward.z*0.5f, ForceMode.VelocityChange);
			isForceApplied = true;
		}
	}

	public void drop()
	{
		transform.parent = null;
		GetComponent<Collider>().enabled = true;

		rb = gameObject.AddComponent<Rigidbody>();
		isRBMade = true;
	}
}
