/*
 * Persistent music player whose static methods drive the AudioSources on its object. Index 3 is
 * the start-screen track, and indices 0–2 are game tracks. current marks the track last chosen so
 * the next call can stop it, and Start must run before any static method because it fills music.
 */
using UnityEngine;

public class Music : MonoBehaviour
{
    private static AudioSource[] music;
	private static int current = 0;

	// Create this object once, at the beginning of the game
	void Awake()
	{
		DontDestroyOnLoad (transform.gameObject);
	}

    void Start()
	{
		music = GetComponents<AudioSource> ();
	}
	
	public static void setVolume(float pVol)
	{
		for (int i = 0; i < music.Length; i++) 
		{
			music [i].volume = pVol;
		}
	}
	
	public static void playStartMusic()
	{
		if (current != 3) 
		{
			music [current].Stop ();
			current = 3;
		}
		// Plays only if the track is idle, so the start track isn't restarted on re-entry.
		if (!music [current].isPlaying) 
		{
			music [current].Stop ();
			music [current].Play ();
		}
	}
	
	public static void playMusic()
	{
		music [current].Stop ();
		// A MusicChoice of 0 means random: Random.Range(0, 3) yields 0, 1 or 2. Any other value is
		// used as the index directly.
		int choice = PlayerPrefs.GetInt ("MusicChoice");
		if (choice == 0) 
		{
			current = Random.Range (0, 3);
		} 
		else 
		{
			current = choice;
		}
		if (!music [current].isPlaying) 
		{
			music [current].Stop ();
			music [current].Play ();
		}
	}

	public static void pauseMusic ()
	{
		music [current].Pause ();
	}

	public static void stopMusic ()
	{
		music [current].Stop ();
	}
}
