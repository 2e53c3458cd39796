/*
 * Tracks the runner's movement state, its speed and the jams it has picked up. Start either
 * resumes from a saved continue point, restoring the jam count, or resets the continue data for a
 * fresh run. Update starts running as soon as the game is in play. While the game is over, it
 * stores the jam count and clears the continue flag on every frame. Other scripts change the state
 * through idle, run, jump and fall, and count jams through pickedUpJam.
 */
using UnityEngine;

public class Player : MonoBehaviour {
    public GameManager gameManagerRef;
	public Transform gameMenuTransform;
	public ContinuePointsManager continuePointsManagerRef;
	public Sounds soundsRef;

	/// <summary>
	/// getState returns one of these codes.
	/// </summary>
	public static int PLAYER_STATE_IDLE = 0;
	public static int PLAYER_STATE_RUN = 1;
	public static int PLAYER_STATE_JUMP = 2;
	public static int PLAYER_STATE_FALL = 3;
	float currentSpeed;
	float runSpeed = 5.6f;
	float jumpSpeed = 5.4f;
	int state;
	int jams;

	// Use this for initialization
	void Start () 
	{
		state = PLAYER_STATE_IDLE;
		currentSpeed = 0;

		if(GameModeAndLevel.current.getShouldContinue())
		{
			jams = GameModeAndLevel.current.getJamsEarnedLast();

			// The stored continue number is treated as one-based, so a stored 1 selects index 0.
			// Only x and z are taken from the point, so the player keeps its own height.
			Transform continuePoint = continuePointsManagerRef.getContinuePosition(GameModeAndLevel.current.getLastContinue()-1);
			transform.position = new Vector3(continuePoint.position.x, transform.position.y, continuePoint.position.z);
			transform.rotation = continuePoint.rotation;

			gameMenuTransform.rotation = continuePoint.rotation;
			// The game menu is placed five units ahead of the player, along the player's new
			// facing, at height 1.
			gameMenuTransform.position = new Vector3(transform.position.x + transform.forward.x*5, 1, transform.position.z + transform.forward.z*5);
		}
		else
		{
			continuePointsManagerRef.beginningFromStart();
			jams = 0;
			GameModeAndLevel.current.setLastContinue(0);
		}
	}
	
	// Update is called once per frame
	void Update () {
         if(gameManagerRef.getState() == GameManager.GAME_STATE_PLAY)
         {
             if(state == PLAYER_STATE_IDLE)
             {
                 run();
             }
         }
         else if(gameManagerRef.getState() == GameManager.GAME_STATE_GAMEOVER) 
         {
			GameModeAndLevel.current.setJamsEarnedLast(jams);
			GameModeAndLevel.current.setShouldContinue(false);
        }
    }

	public void idle()
    {
        state = PLAYER_STATE_IDLE;
        currentSpeed = 0;
    }

    public void run()
    {
        state = PLAYER_STATE_RUN;
        currentSpeed = runSpeed;
    }

    public void jump()
    {
        state = PLAYER_STATE_JUMP;
        currentSpeed = jumpSpeed; 
    }

    public void fall()
    {
        state = PLAYER_STATE_FALL;
        currentSpeed = 0;
		soundsRef.playSound (Sounds.HIT_SOUND);
    }

	public void pickedUpJam()
    {
        jams++;
    }

    // get methods
    public int getState()
    {
        return state;
    }

    public float getSpeed()
    {
        return currentSpeed;
    }

}
