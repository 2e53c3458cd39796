/*
 * Moves a runner character that wakes when the player comes within 10 units. It sets the Run
 * animator bool, turns sideways and runs back and forth between local x of -1.6 and 1.6. When the
 * player is farther away, it asks for Idle and faces backwards. Each fixed step acts only when the
 * base layer is not in a transition.
 */
using System;
using UnityEngine;

public class SchoolBoyRun : MonoBehaviour {
    
    Transform playerTransform;
	Animator anim;
	AnimatorStateInfo currentBaseState;
	static int idleState = Animator.StringToHash("Base Layer.Idle");
	static int runState = Animator.StringToHash("Base Layer.Run");
	float speed = 3.3f;

	void Start () {
        // Looks up the player by the hierarchy path ToastGirl/Player. If no such object exists,
        // Find returns null and the next line throws.
        GameObject player = GameObject.Find("ToastGirl/Player");
        playerTransform = player.transform;
        anim = GetComponent<Animator>();
    }
	
	void FixedUpdate()
    {
        currentBaseState = anim.GetCurrentAnimatorStateInfo(0);
        if(Vector3.Distance(transform.position, playerTransform.position) <=  10)
        {
            if(currentBaseState.fullPathHash != runState)
            {
                if (!anim.IsInTransition(0))
                {
                    anim.SetBool("Idle", false);
                    anim.SetBool("Run", true);

                    // The direction is chosen by side. Within 0.01 of local x 0, left or right is
                    // picked at random. Otherwise the character faces toward the side it is
                    // already on: at x = 0.5 it turns to 90 degrees and moves toward larger local
                    // x.
                    if(transform.localPosition.x < 0.01f && transform.localPosition.x > -0.01f)
                    {
                        if(UnityEngine.Random.Range(0, 2) == 0)
                        {
                            transform.localRotation = Quaternion.Euler(0, -90, 0);
                        }
                        else
                        {
                            transform.localRotation = Quaternion.Euler(0, 90, 0);
                        }

                        transform.position = transform.position + transform.forward * speed * Time.fixedDeltaTime;

                    }
                    else if(transform.localPosition.x > 0)
                    {
                        transform.localRotation = Quaternion.Euler(0, 90, 0);

                        transform.position = transform.position + transform.forward * speed * Time.fixedDeltaTime;
                    }
                    else
                    {
                        transform.localRotation = Quaternion.Euler(0, -90, 0);

                        transform.position = transform.position + transform.forward * speed * Time.fixedDeltaTime;
                    }
                }
            }
            else if(currentBaseState.fullPathHash == runState)
            {
                if (!anim.IsInTransition(0))
                {
                    // Once the Run state has been entered, the Run bool is cleared. Movement still
                    // goes on through runUpdate on every step that the state remains Run.
                    anim.SetBool("Run", false);
                }

                runUpdate();
            }
        }
        else
        {
            if(currentBaseState.fullPathHash != idleState)
            {
                if (!anim.IsInTransition(0))
                {
                    anim.SetBool("Run", false);
                    anim.SetBool("Idle", true);
                    // Out of range, the character turns to 180 degrees locally and requests Idle.
                    // Once Idle is reached, the Idle bool is cleared again.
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
    /// Turns back at or beyond local x of 1.6 or -1.6, then moves speed * fixedDeltaTime along
    /// forward. With a 0.02 s fixed step, that is 3.3 * 0.02 = 0.066 units per step.
    /// </summary>
    void runUpdate()
    {
        if(transform.localPosition.x >= 1.6f)
        {
            transform.localRotation = Quaternion.Euler(0, -90, 0);
        }
        else if(transform.localPosition.x <= -1.6f)
        {
            transform.localRotation = Quaternion.Euler(0, 90, 0);
        }
        
        transform.position = transform.position + transform.forward * speed * Time.fixedDeltaTime;
    }
}
