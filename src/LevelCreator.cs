/*
 * Lays out the level when the scene starts, reading the current level number and, for level 1,
 * spawning city block and background prefabs and moving the school and end pieces into place.
 */
using UnityEngine;

public class LevelCreator : MonoBehaviour {
	
	public GameObject[] cityBlocks;
	public GameObject[] cityBackgrounds;
	public GameObject turnLeft1;
	public GameObject turnRigh1;
	public Transform school;
	public Transform endBarrier;
	public Transform endPadding;



	
	// Use this for initialization
	void Start () {
	
		createLevelMap ();
	
		
	}
	
	
	
	
	private void createLevelMap()
	{
		switch(GameModeAndLevel.current.getCurrentLevel())
		{
	
		case 1:

			// Level 1 uses cityBlocks[1] and [2] and cityBackgrounds[0] and [1], so those arrays
			// need at least three and two entries.
			Instantiate(cityBlocks[1], new Vector3(0f, 0f, 40f),Quaternion.Euler(0f, 0f, 0f));
			Instantiate(cityBlocks[2], new Vector3(0f, 0f, 100f),Quaternion.Euler(0f, 0f, 0f));
			// Backgrounds are turned 90 degrees about y and alternate sides of the road: x -80 and
			// -70 on the left, 70 and 80 on the right.
			Instantiate(cityBackgrounds[1], new Vector3 (-80f,0f,0f), Quaternion.Euler(0f, 90f, 0f));
			Instantiate(cityBackgrounds[0], new Vector3 (-70f,0f,90f), Quaternion.Euler(0f, 90f, 0f));
			Instantiate(cityBackgrounds[1], new Vector3 (80f,0f,140f), Quaternion.Euler(0f, 90f, 0f));
			Instantiate(cityBackgrounds[0], new Vector3 (70f,0f,30f), Quaternion.Euler(0f, 90f, 0f));
			school.position = new Vector3(-14f,0f,180f);
			school.rotation = Quaternion.Euler(0f,0f,0f);
			endBarrier.position = new Vector3(0f, 1f, 210f);
			endBarrier.rotation = Quaternion.Euler(-90f, 0f, 0f);
			endPadding.position = new Vector3(0f, 0f, 240f);
			endPadding.rotation = Quaternion.Euler(0f, 0f, 0f);

			break;

		case 2:
			break;

		case 3:
			break;

		case 4:
			break;

		case 5:
			break;


		}
		createObstacles ();
	}

	private void createObstacles()
	{

		switch(GameModeAndLevel.current.getCurrentLevel())
		{
		
		case 1:
			break;
			
		case 2:

			break;
			
		case 3:

			break;
			
		case 4:
			break;
			
		case 5:
			break;
			
			
		}



	}

}
