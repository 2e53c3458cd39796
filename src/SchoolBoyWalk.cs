/*
 * Moves a walker character that starts walking when the player's body comes within 7 units. It
 * sets the Walk animator bool, heads sideways and then paces between local x of -1.1 and 1.1. When
 * the player is farther away, it returns to Idle facing backwards. The script switches itself on
 * and off as the object becomes visible or invisible.
 */
using System;
using UnityEngine;

public class SchoolBoyWalk : MonoBehaviour {
    
    Transform playerTransform;
	Animator anim;
	AnimatorStateInfo currentBaseState;
	static int idleState = Animator.StringToHash("Base Layer.Idle");
	static int walkState = Animator.StringToHash("Base Layer.Walk");
	float speed = 1f;

    void Awake()
    {
    }

	void Start () {
        // The distance is measured to ToastGirl/Body. If that path is absent, Find returns null
        // and the next line throws.
        GameObject player = GameObject.Find("ToastGirl/Body");
        playerTransform = player.transform;
        anim = GetComponent<Animator>();
    }
	
	void FixedUpdate()
    {
        currentBaseState = anim.GetCurrentAnimatorStateInfo(0);
        if(Vector3.Distance(transform.position, playerTransform.position) <=  7)
        {
            if(currentBaseState.fullPathHash != walkState)
            {
                if (!anim.IsInTransition(0))
                {
                    anim.SetBool("Idle", false);
                    anim.SetBool("Walk", true);

                    // Near the centre (within 0.01 of local x 0), a random side is taken.
                    // Otherwise the walker faces toward its own side, for example -90 degrees when
                    // local x is -0.4.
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
                    // After Walk has been entered, the Walk bool is cleared. Pacing continues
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
                    // Leaving range turns the walker to 180 degrees locally and requests Idle.
                    // Once Idle is reached, the Idle bool is reset.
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
    /// Setting enabled ties FixedUpdate to visibility: the walker only updates between becoming
    /// visible and becoming invisible.
    /// </summary>
    void OnBecameVisible() 
    {
        enabled = true;
        print("boy visible");
    }

    void OnBecameInvisible() 
    {
        enabled = false;
    }

    /// <summary>
    /// Turns back at or beyond local x of 1.1 or -1.1, then moves speed * fixedDeltaTime along
    /// forward. At speed 1 with a 0.02 s step, that is 0.02 units per step.
    /// </summary>
    void walkUpdate()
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
