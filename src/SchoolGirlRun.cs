/*
 * Moves a running girl character that starts when the player's body comes within 9 units. It sets
 * the Run animator bool, heads sideways and runs between local x of -1.1 and 1.1. When the player
 * is farther away, it goes back to Idle facing backwards. Visibility callbacks switch the script
 * on and off.
 */
using System;
using UnityEngine;

public class SchoolGirlRun : MonoBehaviour {
    
    Transform playerTransform;
	Animator anim;
	AnimatorStateInfo currentBaseState;
	static int idleState = Animator.StringToHash("Base Layer.Idle");
	static int runState = Animator.StringToHash("Base Layer.Run");
	float speed = 2f;


    void Awake()
    {
    }

	void Start () {
        // The distance target is ToastGirl/Body. If it is absent, Find returns null and the next
        // line throws.
        GameObject player = GameObject.Find("ToastGirl/Body");
        playerTransform = player.transform;
        anim = GetComponent<Animator>();
    }
	
	void FixedUpdate()
    {
        currentBaseState = anim.GetCurrentAnimatorStateInfo(0);
        if(Vector3.Distance(transform.position, playerTransform.position) <=  9)
        {
            if(currentBaseState.fullPathHash != runState)
            {
                if (!anim.IsInTransition(0))
                {
                    anim.SetBool("Idle", false);
                    anim.SetBool("Run", true);

                    // Within 0.01 of local x 0, the side is random. Otherwise she turns toward the
                    // side she is on: positive x gives 90 degrees, negative x gives -90.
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
                    // After entering Run, the Run bool is cleared. Movement keeps going through
                    // runUpdate while the state remains Run.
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
                    // Out of range, she turns to 180 degrees locally and requests Idle. Once Idle
                    // is reached, the Idle bool is cleared.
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
    /// Toggling enabled means FixedUpdate runs only while the renderer is seen by a camera.
    /// </summary>
    void OnBecameVisible() 
    {
        enabled = true;
    }

    void OnBecameInvisible() 
    {
        enabled = false;
    }

    /// <summary>
    /// Reverses at or beyond local x of 1.1 or -1.1, then moves speed * fixedDeltaTime along
    /// forward. At speed 2 with a 0.02 s step, that is 0.04 units per step.
    /// </summary>
    void runUpdate()
    {
        if(transform.localPosition.x >= 1.1f)
        {
            transform.localRotation = Quaternion.Euler(0, -90, 0);
        }
        else if(transform.localPosition.x <= -1.1f)
        {
            transform.localRotation = Quaternion.Euler(0, 90, 0);
        }
        
        transform.position = transform.position + transform.forward * speed * Time.fixedDeltaTime;
    }
}
