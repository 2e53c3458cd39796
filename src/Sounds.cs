/*
 * Plays one of this object's AudioSource components, chosen by its index in GetComponents order.
 * The constants name the indices 0 to 3.
 */
using UnityEngine;

public class Sounds : MonoBehaviour {

	public static int HIT_SOUND = 1;
	public static int JUMP_SOUND = 2;
	public static int JAM_SOUND = 3;
	public static int ALARM_SOUND = 0;

    AudioSource[] soundList;
    int currentSound;

    // Use this for initialization
    void Start () 
    {
        soundList = GetComponents<AudioSource>();
    }

    public void playSound(int pSound)
    {
        currentSound = pSound;
        soundList[currentSound].Play();
    }
}
