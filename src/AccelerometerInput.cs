/*
 * Moves this object each frame from device tilt: the acceleration is smoothed, scaled and clamped
 * into a sideways speed added to forward motion at the player's speed, only while playing and not
 * falling, and without steering while jumping or turning.
 */
using UnityEngine;

public class AccelerometerInput : MonoBehaviour
{
    public Player playerRef;
    public GameManager gameManagerRef;
    public Body bodyRef;

    float newAccelX;

    Vector3 initialAcceleration;
    Vector3 currentAcceleration;
    float smooth = 0.25f;
    float sensitivity = 10.5f; //optimal

    Vector3 velocity;

    void Start()
    {
        currentAcceleration = Vector3.zero;
    }

    private void Update()
    {
        // Lerp with t = deltaTime / smooth closes about 6.7% of the gap each frame at 60 fps.
        currentAcceleration = Vector3.Lerp(currentAcceleration, Input.acceleration, Time.deltaTime / smooth);
        // A tilt of 0.2 gives 2.1; beyond about ±0.286 it clamps to ±3.
        newAccelX = Mathf.Clamp(currentAcceleration.x * sensitivity, -3, 3);

        if (gameManagerRef.getState() == GameManager.GAME_STATE_PLAY && playerRef.getState() != Player.PLAYER_STATE_FALL)
        {
            velocity = transform.forward * playerRef.getSpeed();
            
            if (playerRef.getState() != Player.PLAYER_STATE_JUMP && bodyRef.getIsTurning() == false)
            {
                velocity += newAccelX * transform.right;
            }

            transform.position += velocity * Time.deltaTime;
        }
    }
}
