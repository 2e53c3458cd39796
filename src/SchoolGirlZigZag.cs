/*
 * Runs a zigzag sequence once. While waiting, it watches for the player within 9 units. It then
 * sets Run, angles 60 degrees across the lane and starts a chain of four coroutines that glide the
 * character through four precomputed points, 0.8 seconds each. A banana peel is dropped every 0.5
 * seconds during the run. After the fourth leg, isFinished switches it to Idle facing backwards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SchoolGirlZigZag : MonoBehaviour {

	public GameObject bananaPeel;
	
	Transform playerTransform;
	Animator anim;
	AnimatorStateInfo currentBaseState;
	static int idleState = Animator.StringToHash("Base Layer.Idle");
	static int runState = Animator.StringToHash("Base Layer.Run");
	static float bananaTimeInterval = 0.5f;
	Vector3 pos1;
	Vector3 pos2;
	Vector3 pos3;
	Vector3 pos4;
	float bananaTimer;
	bool isWaiting;
	bool isFinished;

	// Use this for initialization
	void Start () {
        GameObject player = GameObject.Find("ToastGirl/Player");
        playerTransform = player.transform;
        anim = GetComponent<Animator>();

		isWaiting = true;


		// The points alternate across the lane, each 2 units further along the parent's forward.
		// Starting left of centre, pos1 is 2 forward and 3.2 right, pos2 is 2 more forward and 3.2
		// back to the left, and so on. The else branch mirrors this, starting to the left.
		if(transform.localPosition.x < 0)
		{
			pos1 = transform.position + transform.parent.forward*2 + transform.parent.right*3.2f;
			pos2 = pos1 + transform.parent.forward*2 - transform.parent.right*3.2f;
			pos3 = pos2 + transform.parent.forward*2 + transform.parent.right*3.2f;
			pos4 = pos3 + transform.parent.forward*2 - transform.parent.right*3.2f;
		}
		else
		{
			pos1 = transform.position + transform.parent.forward*2 - transform.parent.right*3.2f;
			pos2 = pos1 + transform.parent.forward*2 + transform.parent.right*3.2f;
			pos3 = pos2 + transform.parent.forward*2 - transform.parent.right*3.2f;
			pos4 = pos3 + transform.parent.forward*2 + transform.parent.right*3.2f;
		}

    }
	
	// Update is called once per frame
	void FixedUpdate () {
		currentBaseState = anim.GetCurrentAnimatorStateInfo(0);

		if(isWaiting)
		{
			// The start also requires that the state is not Run and that no transition is in
			// progress. isWaiting is cleared in the same step, so the zigzag starts only once.
			if(Vector3.Distance(transform.position, playerTransform.position) <=  9 &&
				currentBaseState.fullPathHash != runState && !anim.IsInTransition(0))
			{
                anim.SetBool("Run", true);
				
				if(transform.localPosition.x < 0)
				{
					transform.localRotation = Quaternion.Euler(0, 60, 0);
				}
				else
				{
					transform.localRotation = Quaternion.Euler(0, -60, 0);
				}
				StartCoroutine(moveRoutine1());
				isWaiting = false;
			}
		}
		else if(!isFinished)
		{
			if(currentBaseState.fullPathHash == runState && !anim.IsInTransition(0))
            {
                anim.SetBool("Run", false);
            }

			// The timer adds one fixed step each call. With a 0.02 s step, a peel spawns every 25
			// steps, half a unit above the character. The timer then resets to zero, and any
			// overshoot is dropped.
			bananaTimer += Time.fixedDeltaTime;

			if(bananaTimer >= bananaTimeInterval)
			{
				Instantiate(bananaPeel, transform.position + new Vector3(0, 0.5f, 0), Quaternion.identity);
				bananaTimer = 0;
			}
		}
		else
		{
			// In the finished branch, she turns to face backwards and requests Idle. Once Idle is
			// reached, the Idle bool is cleared.
			if(currentBaseState.fullPathHash != idleState)
            {
                if (!anim.IsInTransition(0))
                {
					anim.SetBool("Idle", true);
					transform.localRotation = Quaternion.Euler(0, 180, 0);
				}
				
			}
			else if (currentBaseState.fullPathHash == idleState && !anim.IsInTransition(0))
            {
				anim.SetBool("Idle", false);
				
				
			}
		}
	}
		
	

	/// <summary>
	/// Each leg waits for its MoveObject glide to complete before it starts the next leg. The four
	/// legs therefore run strictly in order.
	/// </summary>
	IEnumerator moveRoutine1()
	{
		yield return MoveObject(GetComponent<Transform>(), GetComponent<Transform>().position, pos1, 0.8f);
		StartCoroutine(moveRoutine2());
	}

	IEnumerator moveRoutine2()
	{
		// The facing is recomputed from the current side. After the first leg has crossed the
		// lane, the side has changed, so the angle flips between 60 and -60 degrees.
		if(GetComponent<Transform>().localPosition.x < 0)
		{
			GetComponent<Transform>().localRotation = Quaternion.Euler(0, 60, 0);
		}
		else
		{
			GetComponent<Transform>().localRotation = Quaternion.Euler(0, -60, 0);
		}
		yield return MoveObject(GetComponent<Transform>(), GetComponent<Transform>().position, pos2, 0.8f);
		StartCoroutine(moveRoutine3());
	}

	IEnumerator moveRoutine3()
	{
		if(GetComponent<Transform>().localPosition.x < 0)
		{
			GetComponent<Transform>().localRotation = Quaternion.Euler(0, 60, 0);
		}
		else
		{
			GetComponent<Transform>().localRotation = Quaternion.Euler(0, -60, 0);
		}
		yield return MoveObject(GetComponent<Transform>(), GetComponent<Transform>().position, pos3, 0.8f);
		StartCoroutine(moveRoutine4());
	}

	IEnumerator moveRoutine4()
	{
		if(GetComponent<Transform>().localPosition.x < 0)
		{
			GetComponent<Transform>().localRotation = Quaternion.Euler(0, 60, 0);
		}
		else
		{
			GetComponent<Transform>().localRotation = Quaternion.Euler(0, -60, 0);
		}
		yield return MoveObject(GetComponent<Transform>(), GetComponent<Transform>().position, pos4, 0.8f);
		// Setting isFinished moves FixedUpdate into its idle branch, which also stops the banana
		// drops.
		isFinished = true;
	}

	/// <summary>
	/// Advances i by deltaTime / time each frame and lerps from startPos. With time 0.8 at 60
	/// frames per second, a leg takes about 48 frames. Lerp clamps i at 1, so the final frame lands
	/// on endPos.
	/// </summary>
	IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i = 0.0f;
		float rate = 1.0f/time;
		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
}
