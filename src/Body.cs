/*
 * Drives the runner's physics, animation and turning from the player state and from collisions.
 * The tap handlers jump, turnLeft and turnRight check the game state and isTurning before acting.
 * Each FixedUpdate first pushes the Animator toward the state matching the player state, then
 * reacts to whichever Animator state is current: applying the jump impulse once, reshaping the
 * capsule while airborne, and ending the game after the fall. Triggers set the turn flags and
 * TurnBlock reference that turn() relies on and start the finish-line walk-in, and coroutines
 * animate rotation and movement over time.
 */
using System.Collections;
using UnityEngine;

public class Body : MonoBehaviour
{
    public Player playerRef;
    public GameManager gameManagerRef;
    public Toast toastRef;
    public Transform GameMenuCanvas;

    /// <summary>
    /// TurnBlock child of the most recent turn area entered, set only in OnTriggerEnter; turn()
    /// makes the body ignore collisions with it.
    /// </summary>
    Collider turnBlockRef;

    /// <summary>
    /// Set once the jump impulse is applied so it is added only once per jump; cleared when Jump_c
    /// hands back to run.
    /// </summary>
    bool forceAdded;
    /// <summary>
    /// True while inside a TurnLeft or TurnRight trigger; OnTriggerExit clears them.
    /// </summary>
    bool isOnTurnLeft;
    bool isOnTurnRight;
    /// <summary>
    /// isTurned blocks a second turn in the same area until its trigger is exited; isTurning is
    /// true only while turnRoutine rotates, and it blocks jumps, further turns and accelerometer
    /// steering.
    /// </summary>
    bool isTurned;
    bool isTurning;

    public float animSpeed = 1.0f;
    public bool useCurves = true;
    /// <summary>
    /// Ground distance from the downward ray in Jump_b above which the capsule is shortened by
    /// JumpHeight.
    /// </summary>
    public float useCurvesHeight = 0.5f;
    /// <summary>
    /// Upward velocity change for a normal jump; weakJumpPower is used inside a turn area not yet
    /// turned.
    /// </summary>
    public float jumpPower = 3f;
    public float weakJumpPower = 2f;

    /// <summary>
    /// Full-path hashes compared against fullPathHash; they must match the Animator controller's
    /// base-layer state names exactly.
    /// </summary>
    static int idleState = Animator.StringToHash("Base Layer.Idle");
    static int runState = Animator.StringToHash("Base Layer.Run");
    static int jumpState_b = Animator.StringToHash("Base Layer.Jump_b");
    static int jumpState_c = Animator.StringToHash("Base Layer.Jump_c");
    static int fallState = Animator.StringToHash("Base Layer.Fall");

    CapsuleCollider col;
    Rigidbody rb;
    Vector3 velocity;
    /// <summary>
    /// Starting capsule height and centre, saved so resetCollider can restore them after jumps
    /// change them.
    /// </summary>
    float orgColHight;
    Vector3 orgVectColCenter;
    Animator anim;
    AnimatorStateInfo currentBaseState;

    int gyroZRot;

    /// <summary>
    /// Polled by the accelerometer input to hold off sideways steering mid-turn.
    /// </summary>
    public bool getIsTurning()
    {
        return isTurning;
    }

    /// <summary>
    /// Animator, CapsuleCollider and Rigidbody must be on this object; the capsule size is saved
    /// before any jump changes it.
    /// </summary>
    void Start()
    {
        anim = GetComponent<Animator>();
        anim.speed = animSpeed;
        col = GetComponent<CapsuleCollider>();
        rb = GetComponent<Rigidbody>();

        orgColHight = col.height;
        orgVectColCenter = col.center;
    }

    //Used by ControlButtons in scene
    public void jump()
    {
        if (gameManagerRef.getState() == GameManager.GAME_STATE_PLAY && //game started and animations are not occured
                playerRef.getState() != Player.PLAYER_STATE_JUMP && playerRef.getState() != Player.PLAYER_STATE_FALL
                && isTurning == false)
        {
            playerRef.jump();
        }
    }

    /// <summary>
    /// In a right turn area not yet used it turns 90 degrees; anywhere else it nudges the body with
    /// a force of 2 along its right axis. turnLeft has no such fallback, so a left tap outside a
    /// turn area does nothing.
    /// </summary>
    public void turnRight()
    {
        if (gameManagerRef.getState() == GameManager.GAME_STATE_PLAY && isTurning == false)
        {
            if (isOnTurnRight && isTurned == false)
            {
                print("turn function triggered");
                turn(false);
            }
            else
            {
                GetComponent<Rigidbody>().AddForce((transform.right) * 2);
            }
        }
    }

    public void turnLeft()
    {
        if (gameManagerRef.getState() == GameManager.GAME_STATE_PLAY && isTurning == false)
        {
            if (isOnTurnLeft && isTurned == false)
            {
                print("turn function triggered");
                turn(true);
            }
        }
    }

    void FixedUpdate()
    {
        // Read once per step; every branch below compares against this snapshot.
        currentBaseState = anim.GetCurrentAnimatorStateInfo(0);

        // Gravity is re-enabled every step, so a positive GravityControl must switch it off again
        // on each step it is wanted.
        rb.useGravity = true;

        // First half: send the Animator toward the state matching the player state, only when not
        // already there and not mid-transition.
        if (playerRef.getState() == Player.PLAYER_STATE_JUMP)
        {
            // On the first step of a jump, while the Animator is still outside Jump_b and not
            // transitioning, the impulse is applied and Jump set; forceAdded stops later steps
            // from repeating it after Jump_b ends.
            if (currentBaseState.fullPathHash != jumpState_b && !forceAdded && !anim.IsInTransition(0))
            {
                if ((isOnTurnLeft && !isTurned) || (isOnTurnRight && !isTurned))  //a bit shorter jump for turn mechanism
                {
                    rb.AddForce(Vector3.up * weakJumpPower, ForceMode.VelocityChange); //doesnt work well with maintaining balance!
                    forceAdded = true;

                    anim.SetBool("Jump", true);
                    // The weak jump plays its animation faster (1.25) than the full jump (0.98).
                    anim.speed = 1.25f;
                }
                else
                {
                    rb.AddForce(Vector3.up * jumpPower, ForceMode.VelocityChange); //doesnt work well with maintaining balance!
                    forceAdded = true;

                    anim.SetBool("Jump", true);
                    anim.speed = 0.98f;
                }
            }
        }
        else if (playerRef.getState() == Player.PLAYER_STATE_IDLE)
        {
            if (currentBaseState.fullPathHash != idleState && !anim.IsInTransition(0))
            {
                anim.SetBool("Idle", true);
                anim.speed = animSpeed;
            }
        }
        else if (playerRef.getState() == Player.PLAYER_STATE_RUN)
        {
            if (currentBaseState.fullPathHash != runState && !anim.IsInTransition(0))
            {
                anim.SetBool("Run", true);
                anim.speed = animSpeed;
            }
        }
        else  // fall state
        {
            // Sets Fall, freezes the animation 0.766 s later through stopAnimation and calls drop
            // on the toast; the guard stops this once the Animator is in Fall or transitioning, or
            // the game is over.
            if (gameManagerRef.getState() != GameManager.GAME_STATE_GAMEOVER && currentBaseState.fullPathHash != fallState && !anim.IsInTransition(0))
            {
                anim.SetBool("Fall", true);
                anim.speed = 1;
                StartCoroutine(stopAnimation()); //stops the anim after a short delay

                toastRef.drop();
            }
        }

        // Second half: act on the Animator's current state, clearing each bool once its state is
        // reached so it does not fire again.
        if (currentBaseState.fullPathHash == runState)
        {
            if (useCurves)
            {
                resetCollider();
            }
            if (!anim.IsInTransition(0))
            {
                anim.SetBool("Run", false);
            }
        }
        else if (currentBaseState.fullPathHash == idleState)
        {
            if (useCurves)
            {
                resetCollider();
            }
            if (!anim.IsInTransition(0))
            {
                anim.SetBool("Idle", false);
            }
        }
        else if (currentBaseState.fullPathHash == jumpState_b)
        {
            if (!anim.IsInTransition(0))
            {
                if (useCurves)
                {
                    // Read from Animator parameters; a positive GravityControl turns gravity off
                    // for this step only.
                    float jumpHeight = anim.GetFloat("JumpHeight");
                    float gravityControl = anim.GetFloat("GravityControl");
                    if (gravityControl > 0)
                    {
                        print("gravity control = " + gravityControl.ToString());
                        rb.useGravity = false;
                    }

                    // Casts straight down from one unit above the body's origin; with no hit the
                    // capsule is left as is.
                    Ray ray = new Ray(transform.position + Vector3.up, -Vector3.up);
                    RaycastHit hitInfo = new RaycastHit();
                    if (Physics.Raycast(ray, out hitInfo))
                    {
                        if (hitInfo.distance > useCurvesHeight)
                        {
                            // Height shrinks and centre rises by JumpHeight, e.g. height 2 and
                            // JumpHeight 0.3 give height 1.7 with centre y raised 0.3; centre x
                            // and z become 0.
                            col.height = orgColHight - jumpHeight;
                            float adjCenterY = orgVectColCenter.y + jumpHeight;
                            col.center = new Vector3(0, adjCenterY, 0);
                        }
                        else
                        {
                            resetCollider(); //sometimes the animation ends but the player is still not landed properly. this code aims to correct it.
                        }
                    }
                }
                anim.SetBool("Jump", false);
            }
        }
        else if (currentBaseState.fullPathHash == jumpState_c)
        {
            // Once Jump_c starts transitioning out, and the player is not falling and the game not
            // over, hand back to run and allow the next jump's impulse.
            if (anim.IsInTransition(0) &&
                playerRef.getState() != Player.PLAYER_STATE_FALL && gameManagerRef.getState() != GameManager.GAME_STATE_GAMEOVER)
            {
                playerRef.run();
                forceAdded = false;
                anim.speed = animSpeed; //this is for if too fast jump continue to affect run state. it is set slow in jump state.
            }
        }
        else if (currentBaseState.fullPathHash == fallState)
        {
            if (useCurves)
            {
                resetCollider();
            }
            // When the Fall state is reached with no transition running, the game ends as a loss.
            if (!anim.IsInTransition(0))
            {
                anim.SetBool("Fall", false);
                gameManagerRef.endGame();

                GameModeAndLevel.current.setWin(false);
            }
        }
    }

    /// <summary>
    /// Any collision with an Obstacle-tagged object makes the player fall, unless already falling.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        if (playerRef.getState() != Player.PLAYER_STATE_FALL && collision.collider.gameObject.tag == "Obstacle" )
        {
            playerRef.fall();
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Entering a turn area arms its flag and keeps its TurnBlock child; if several colliders
        // are named TurnBlock the last one found wins.
        if (other.gameObject.tag == "TurnLeft")  //when the player enters the turning area
        {
            isOnTurnLeft = true;

            //gets the child TurnBlock as a collider. 
            Collider[] childColliders = other.gameObject.GetComponentsInChildren<Collider>();

            foreach (Collider collider in childColliders)
            {
                if (collider.gameObject.name == "TurnBlock")
                {
                    turnBlockRef = collider;
                }
            }
            
            print("collided with turn left");
        }
        else if (other.gameObject.tag == "TurnRight")
        {
            isOnTurnRight = true;

            //gets the child TurnBlock as a collider. 
            Collider[] childColliders = other.gameObject.GetComponentsInChildren<Collider>();

            foreach (Collider collider in childColliders)
            {
                if (collider.gameObject.name == "TurnBlock")
                {
                    turnBlockRef = collider;
                }
            }

            print("collided with turn right");
        }
        else if (other.gameObject.tag == "FinishLine")
        {
            //if the player is on jump state, reset it to running state.
            if(playerRef.getState() == Player.PLAYER_STATE_JUMP)
            {
                GetComponent<Rigidbody>().velocity = new Vector3(0,GetComponent<Rigidbody>().velocity.y,0);  //keep only vertical movement
                playerRef.run();
                anim.speed = animSpeed;
            }

            //goes towards a little bit further away on the forwards
            Vector3 endPos = other.gameObject.transform.position + (other.gameObject.transform.forward * 1);
            // Height is kept at the body's own y so the walk-in moves only horizontally.
            endPos = new Vector3(endPos.x, transform.position.y, endPos.z);

            // endGame stops accelerometer movement, so after this only the walk-in coroutine moves
            // the body.
            StartCoroutine(finishLineToSchool(endPos));
            gameManagerRef.endGame();

            GameModeAndLevel.current.setWin(true);

        }
        else if (other.gameObject.tag == "Jam") //when the player hits a jam or coffee
        {
            // Jam-tagged objects must carry a Jam component.
            other.gameObject.GetComponent<Jam>().pickedUp(); // this happens for jam products.
            playerRef.pickedUpJam();
        }
    }

    /// <summary>
    /// Leaving a turn area clears its flag and allows a turn again at the next area.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "TurnLeft")
        {
            isOnTurnLeft = false;
            isTurned = false;
        }
        else if (other.gameObject.tag == "TurnRight")
        {
            isOnTurnRight = false;
            isTurned = false;
        }
    }

    /// <summary>
    /// Marks the turn as used and in progress, lets the body pass through the TurnBlock, then
    /// rotates -90 for left or +90 for right.
    /// </summary>
    private void turn(bool left)
    {
        isTurned = true;
        isTurning = true;

        Physics.IgnoreCollision(this.gameObject.GetComponent<Collider>(), turnBlockRef, true); //ignore the turnblock

        if (left)
        {
            StartCoroutine(turnRoutine(-90));
        }
        else
        {
            StartCoroutine(turnRoutine(90));
        }
    }

    private void resetCollider()
    {
        col.height = orgColHight;
        col.center = orgVectColCenter;
    }

    IEnumerator turnRoutine(int rotation)
    {
        // Starting yaw is truncated to whole degrees, e.g. 89.6 becomes 89; isTurning clears only
        // after the rotation completes.
        yield return RotateObject(transform, (int)transform.rotation.eulerAngles.y, rotation, 0.3f);
        isTurning = false;
    }

    IEnumerator stopAnimation()
    {
        yield return new WaitForSeconds(0.766f);

        anim.speed = 0;
    }

    IEnumerator finishLineToSchool(Vector3 endPos)
    {
        // Duration is distance over 6, about 6 units per second, so a 3-unit gap takes 0.5 s; the
        // player goes idle on arrival.
        yield return MoveObject(transform, transform.position, endPos, Vector3.Distance(transform.position, endPos) / 6f );

        playerRef.idle();
    }

    IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
        float i = 0.0f;
        // i climbs to at least 1 in steps of deltaTime / time and Lerp clamps there, so the last
        // frame lands on endPos; a time of 0 makes rate infinite and reaches endPos on the first
        // frame.
        float rate = 1.0f / time;

        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }
    }

    IEnumerator RotateObject(Transform thisTransform, int startAngle, int rotateAngle, float time)
    {
        float i = 0.0f;
        float rate = 1.0f / time;

        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            // LerpAngle takes the shorter way round; afterwards the exact end yaw is set, with
            // pitch and roll forced to 0.
            float angle = Mathf.LerpAngle(startAngle, startAngle + rotateAngle, i);
            transform.eulerAngles = new Vector3(0, angle, 0);
            yield return null;
        }

        transform.eulerAngles = new Vector3(0, startAngle + rotateAngle, 0);
    }
}
