/*
 * Moves a walking girl character that starts when the player comes within 10 units. It sets the
 * Walk animator bool, heads sideways and paces between local x of -1.6 and 1.6. Out of range, it
 * returns to Idle facing backwards. The script disables itself at start and is switched on when it
 * becomes visible.
 */
using System;
using UnityEngine;

public class SchoolGirlWalk : MonoBehaviour {
    
    Transform playerTransform;
	Animator anim;
	AnimatorStateInfo currentBaseState;
    static int idleState = Animator.StringToHash("Base Layer.Idle");
	static int walkState = Animator.StringToHash("Base Layer.Walk");
	float speed = 1.5f;

	// Use this for initialization
	void Start () {
        // The distance target is ToastGirl/Player. If it is absent, Find returns null and the next
        // line throws.
        GameObject player = GameObject.Find("ToastGirl/Player");
        playerTransform = player.transform;
        anim = GetComponent<Animator>();
        // Start turns the script off, so FixedUpdate does nothing until OnBecameVisible enables
        // it. No handler here disables it again once it has become visible.
        enabled = false;
    }
	
	// Update is called once per frame
	void FixedUpdate()
    {
        currentBaseState = anim.GetCurrentAnimatorStateInfo(0);
        if(Vector3.Distance(transform.position, playerTransform.position) <=  10)
        {
            if(currentBaseState.fullPathHash != walkState)
            {
                if (!anim.IsInTransition(0))
                {
                    anim.SetBool("Idle", false);
                    anim.SetBool("Walk", true);

                    // Within 0.01 of local x 0, a random side is chosen. Otherwise she faces
                    // toward the side she is already on and steps that way.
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
            else if(currentBaseState.fullPathHash == walkState)
            {
                if (!anim.IsInTransition(0))
                {
                    // Once Walk has been entered, the Walk bool is cleared. Pacing continues
                    // through walkUpdate while the state remains Walk.
                    anim.SetBool("Walk", false);
                }

                walkUpdate();
            }
        }
        else
        {
            if(currentBaseState.fullPathHash != idleState)
            {
                if (!anim.IsInTransition(0))
                {
                    anim.SetBool("Walk", false);
                    anim.SetBool("Idle", true);
                    // Beyond 10 units, she turns to 180 degrees locally and requests Idle. Once
                    // Idle is reached, the Idle bool is cleared.
                    transform.localRotation = Quaternion.Euler(0, 180, 0);
                }
            }
            else if (currentBaseState.fullPathHash == idleState && !anim.IsInTransition(0))
            {
                anim.SetBool("Idle", false);
            }
        }
    }

    void OnBecameVisible() 
    {
        enabled = true;
    }

    /// <summary>
    /// Reverses at or beyond local x of 1.6 or -1.6, then moves speed * fixedDeltaTime along
    /// forward. At speed 1.5 with a 0.02 s step, that is 0.03 units per step.
    /// </summary>
    void walkUpdate()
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
