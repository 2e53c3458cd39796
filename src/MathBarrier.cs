/*
 * Runs one math gate on the player's path. It builds a question and three door numbers, one of
 * them correct, at start or whenever generateQuestionAndAnswer is called. When the player body
 * comes within 14 units it writes them to the question and door components, within 3 units it
 * slides the correct door open, and once the player is back beyond 3 units it deactivates itself.
 * Wrong doors carry decoys made from another operation or from the answer shifted by one or two.
 */
using UnityEngine;
using UnityEngine.UI;

public class MathBarrier : MonoBehaviour {
	
	public static int ADD_SUB_TYPE = 0;
	public static int MUL_DIV_TYPE = 1;
	
	public static int COMBO_TYPE = 2;
	
	
	public static int EASY_DIFFICULTY = 0;
	public static int MED_DIFFICULTY = 1;
	
	public MathBarrierDoor door1Ref;
	public MathBarrierDoor door2Ref;
	public MathBarrierDoor door3Ref;
	public MathBarrierQuestion questionRef;
	public Text questionTextRef;
	public Text door1Text;
	public Text door2Text;
	public Text door3Text;

	/// <summary>
	/// Public, so set outside this code, and compared against ADD_SUB_TYPE/MUL_DIV_TYPE and
	/// EASY_DIFFICULTY/MED_DIFFICULTY to pick the question family and number ranges.
	/// </summary>
	public int type;
	public int difficulty;

	

	private Transform playerTransform;
	private string questionText; 
	
	/// <summary>
	/// Holds 1, 2 or 3; openCorrectDoor maps it to door1Ref, door2Ref or door3Ref, and the matching
	/// door number field holds answer.
	/// </summary>
	private int correctDoor;
	private int answer;
	private int door1Num;
	private int door2Num;
	private int door3Num;
	
	/// <summary>
	/// Both flags only ever go from false to true, stepping Update from showing, to opening, to
	/// switching off.
	/// </summary>
	private bool isQuestionShown;
	private bool isCorrectDoorOpen;
	
	
	void Start () {

		// The player is found by hierarchy path; if nothing matches, GameObject.Find returns null
		// and reading its transform throws.
		playerTransform = GameObject.Find("ToastGirl/Body").transform;

		generateQuestionAndAnswer ();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
		if (isQuestionShown == false) {
		
		
			// Even if the player is already within 3 units, the door opens no earlier than the
			// frame after the question appears, since only one branch runs per frame.
			if (Vector3.Distance(transform.position, playerTransform.position) <= 14f) {
			
				showQuestionAndAnswer();
			
			
			
			
			}
		
		
		} else {
		
			if (isCorrectDoorOpen == false) {
					
					
					if (Vector3.Distance(transform.position, playerTransform.position) <= 3f) {
		
					openCorrectDoor ();
		
		
					}
		
			
			} else {
			
				// Deactivating the object stops Update, so the barrier does nothing more after the
				// player has passed.
				if (Vector3.Distance(transform.position, playerTransform.position) > 3f) {

					gameObject.SetActive(false);
			
				}
			
			}
		
		
		
		}
		
		
	}
	
	
	/// <summary>
	/// Overwrites correctDoor, answer, the door numbers and questionText; the UI only takes them up
	/// in showQuestionAndAnswer, which runs once per barrier, so values generated after the
	/// question is shown are never displayed.
	/// </summary>
	public void generateQuestionAndAnswer()
	{
	
		// Random.Range with ints excludes the upper bound, so this gives 1, 2 or 3, and each
		// Random.Range(0,2) below is a 0-or-1 coin flip.
		correctDoor = Random.Range (1, 4);
	
		if (type == ADD_SUB_TYPE) {
		
			bool currentAddOrSub = Random.Range (0, 2) == 1;
		
		
			if (difficulty == EASY_DIFFICULTY) {
			
				if (currentAddOrSub) {
				
					// Easy addition: both operands 1 to 10, answer 2 to 20. The decoys are x - y
					// and answer plus or minus 1. Since y is at least 1, x - y is always at least
					// one below answer - 1, so all three numbers differ. Example 7 and 3: answer
					// 10, decoys 4 and 11, or 9 and 4.
					int x = Random.Range (1, 11);
					int y = Random.Range (1, 11);
				
					answer = x + y;
				
				
					if (correctDoor == 1) {
					
						door1Num = answer;
					
						if(Random.Range(0,2) == 0)
						{
						
							door2Num = x - y;
							door3Num = answer + 1;
							
						
						}else
						{
							door2Num = answer -1;
							door3Num = x - y;
						
						}
					
					
					}else if(correctDoor == 2)
					{
					
						door2Num = answer;
					
						if(Random.Range(0,2) == 0)
						{

							door1Num = x - y;
							door3Num = answer + 1;
						
						
						}else
						{
							door1Num = answer - 1;
							door3Num = x - y;

						}
					
					
					}else
					{
					
						door3Num = answer;
					
						if(Random.Range(0,2) == 0)
						{

							door1Num = x - y;
							door2Num = answer + 1;
						
						
						}else
						{
							door1Num = answer - 1;
							door2Num = x - y;
						}
					
					}
				
					// Builds text such as "7+3= ?" for the question component.
					questionText = x.ToString() + "+" + y.ToString() + "= ?";
				
				
				} else {
				
					// Easy subtraction: x 1 to 14 and y 1 to 10, so the answer runs from -9 to 13
					// and can be negative, e.g. 2 - 9 = -7. The decoys are x + y and answer plus
					// or minus 1.
					int x = Random.Range (1, 15);
					int y = Random.Range (1, 11);
				
					answer = x - y;

				
					if (correctDoor == 1) {

						door1Num = answer;
						
						if(Random.Range(0,2) == 0)
						{

							door2Num = x + y;
							door3Num = answer + 1;
							
							
						}else
						{
							door2Num = answer -1;
							door3Num = x + y;
							
						}
						
						
					}else if(correctDoor == 2)
					{

						door2Num = answer;
						
						if(Random.Range(0,2) == 0)
						{

							door1Num = x + y;
							door3Num = answer + 1;
							
							
						}else
						{
							door1Num = answer - 1;
							door3Num = x + y;
							
						}
						
						
					}else
					{

						door3Num = answer;
						
						if(Random.Range(0,2) == 0)
						{

							door1Num = x + y;
							door2Num = answer + 1;
							
							
						}else
						{
							door1Num = answer - 1;
							door2Num = x + y;
						}
						
					}
				
					questionText = x.ToString() + "-" + y.ToString() + "= ?";
				
				
				}
			
			
			} else if (difficulty == MED_DIFFICULTY) {
			
				if (currentAddOrSub) {
				
					// Medium addition: x 10 to 30, y 5 to 20, answer 15 to 50, with the same x - y
					// and plus-or-minus-1 decoys as the easy case.
					int x = Random.Range (10, 31);
					int y = Random.Range (5, 21);
				
					answer = x + y;

				
					if (correctDoor == 1) {

						door1Num = answer;
						
						if(Random.Range(0,2) == 0)
						{

							door2Num = x - y;
							door3Num = answer + 1;
							
							
						}else
						{
							door2Num = answer -1;
							door3Num = x - y;
							
						}
						
						
					}else if(correctDoor == 2)
					{

						door2Num = answer;
						
						if(Random.Range(0,2) == 0)
						{

							door1Num = x - y;
							door3Num = answer + 1;
							
							
						}else
						{
							door1Num = answer - 1;
							door3Num = x - y;
							
						}
						
						
					}else
					{

						door3Num = answer;
						
						if(Random.Range(0,2) == 0)
						{

							door1Num = x - y;
							door2Num = answer + 1;
							
							
						}else
						{
							door1Num = answer - 1;
							door2Num = x - y;
						}
						
					}
				
					questionText = x.ToString() + "+" + y.ToString() + "= ?";
				
				
				} else {
				
					// Medium subtraction: x 10 to 20, y 5 to 10, answer 0 to 15, so 10 - 10 puts 0
					// on the correct door.
					int x = Random.Range (10, 21);
					int y = Random.Range (5, 11);
				
					answer = x - y;

					
					if (correctDoor == 1) {

						door1Num = answer;
						
						if(Random.Range(0,2) == 0)
						{

							door2Num = x + y;
							door3Num = answer + 1;
							
							
						}else
						{
							door2Num = answer -1;
							door3Num = x + y;
							
						}
						
						
					}else if(correctDoor == 2)
					{

						door2Num = answer;
						
						if(Random.Range(0,2) == 0)
						{

							door1Num = x + y;
							door3Num = answer + 1;
							
							
						}else
						{
							door1Num = answer - 1;
							door3Num = x + y;
							
						}
						
						
					}else
					{

						door3Num = answer;
						
						if(Random.Range(0,2) == 0)
						{

							door1Num = x + y;
							door2Num = answer + 1;
							
							
						}else
						{
							door1Num = answer - 1;
							door2Num = x + y;
						}
						
					}
				
					questionText = x.ToString() + "-" + y.ToString() + "= ?";
				
				
				}
			
			
			}
		
		}else if(type == MUL_DIV_TYPE)
		{
		
			bool currentMulOrDiv = true;
		
		
			if (difficulty == EASY_DIFFICULTY) {
			
				if (currentMulOrDiv) {
				
					// Easy multiplication: x 2 to 10, y 1 to 10, answer 2 to 100. Decoys depend on
					// the door: answer plus or minus 1 or 2 for door 1, answer - 2 with x + y or
					// answer + 2 for door 2, and x - y with answer plus or minus 1 for door 3.
					// Example 4 x 3 with door 2 and a 0 flip: answer 12, decoys 10 and 7.
					int x = Random.Range (2, 11);
					int y = Random.Range (1, 11);

				
					answer = x*y;
				
				
					if (correctDoor == 1) {
					
						door1Num = answer;
					
						if(Random.Range(0,2) == 0)
						{
						
							door2Num = answer - 1;
							door3Num = answer + 1;
							
						
						}else
						{
							door2Num = answer -2;
							door3Num = answer + 2;
						
						}
					
					
					}else if(correctDoor == 2)
					{
					
						door2Num = answer;
					
						if(Random.Range(0,2) == 0)
						{

							door1Num = answer - 2;
							// 2x2 is also 2+2, so that decoy moves on to answer + 2.
							door3Num = (x + y == answer) ? answer + 2 : x + y;
						
						
						}else
						{
							door1Num = answer - 2;
							door3Num = answer + 2;

						}
					
					
					}else
					{
					
						door3Num = answer;
					
						if(Random.Range(0,2) == 0)
						{

							door1Num = x - y;
							door2Num = answer + 1;
						
						
						}else
						{
							door1Num = answer - 1;
							door2Num = x - y;
						}
					
					}
				
					questionText = x.ToString() + "x" + y.ToString() + "= ?";
				
				
				} else {
				
					int x = Random.Range (4, 26);
					int y = Random.Range (2,7);

					// Rerolls only y until it divides x with no remainder, so answer is a whole
					// number; x keeps its first draw.
					while(y > x || x % y > 0)
					{
						
						y = Random.Range (2,7);
					}


					// 4/2 is also 4-2, so that decoy moves on to answer + 1.
					answer = x / y;
					
					// Decoys here mix x + y, x - y, x * y and the answer shifted by 1 or 2.
					// Example 12 / 3 with door 1 and a 0 flip: answer 4, decoys 15 and 9.
					if (correctDoor == 1) {
						
						door1Num = answer;
						
						if(Random.Range(0,2) == 0)
						{
							
							door2Num = x + y;
							door3Num = (x - y == answer) ? answer + 1 : x - y;
							
							
						}else
						{
							door2Num = answer -1;
							door3Num = x + y;
							
						}
						
						
					}else if(correctDoor == 2)
					{
						
						door2Num = answer;
						
						if(Random.Range(0,2) == 0)
						{
							
							door1Num = x + y;
							door3Num = answer + 1;
							
							
						}else
						{
							door1Num = answer - 1;
							door3Num = (x - y == answer) ? answer + 1 : x - y;
							
						}
						
						
					}else
					{
						
						door3Num = answer;
						
						if(Random.Range(0,2) == 0)
						{
							
							door1Num = x * y;
							door2Num = answer + 1;
							
							
						}else
						{
							door1Num = answer - 2;
							door2Num = x * y;
						}
						
					}
				
					questionText = x.ToString() + "/" + y.ToString() + "= ?";
				
				
				}
			
			
			} else if (difficulty == MED_DIFFICULTY) {
			
				if (currentMulOrDiv) {
				
					// Medium multiplication: x 2 to 20, y 1 to 5, answer 2 to 100, with x - y and
					// answer plus or minus 1 as decoys.
					int x = Random.Range (2, 21);
					int y = Random.Range (1, 6);
				
					answer = x * y;
				
				
					if (correctDoor == 1) {
					
						door1Num = answer;
					
						if(Random.Range(0,2) == 0)
						{

							door2Num = x - y;
							door3Num = answer + 1;
							
						
						}else
						{
							door2Num = answer -1;
							door3Num = x - y;

						}
					
					
					}else if(correctDoor == 2)
					{
					
						door2Num = answer;
					
						if(Random.Range(0,2) == 0)
						{

							door1Num = x - y;
							door3Num = answer + 1;
						
						
						}else
						{
							door1Num = answer - 1;
							door3Num = x - y;

						}
					
					
					}else
					{
					
						door3Num = answer;
					
						if(Random.Range(0,2) == 0)
						{

							door1Num = x - y;
							door2Num = answer + 1;
						
						
						}else
						{
							door1Num = answer - 1;
							door2Num = x - y;
						}
					
					
					
					}
				
					questionText = x.ToString() + "x" + y.ToString() + "= ?";
				
				
				} else {
				
					// Medium division: x 26 to 60, with y rerolled from 2 to 8 until it divides x.
					// Example 42 / 6: answer 7, decoys 48 and 8, or 6 and 48.
					int x = Random.Range (26, 61);
					int y = Random.Range (2, 9);
					
					while(y > x || x % y > 0)
					{
						
						y = Random.Range (2,9);
					}
					
					
					answer = x / y;
					
					if (correctDoor == 1) {
						
						door1Num = answer;
						
						if(Random.Range(0,2) == 0)
						{
							
							door2Num = x + y;
							door3Num = answer + 1;
							
							
						}else
						{
							door2Num = answer -1;
							door3Num = x + y;
							
						}
						
						
					}else if(correctDoor == 2)
					{
						
						door2Num = answer;
						
						if(Random.Range(0,2) == 0)
						{
							
							door1Num = x + y;
							door3Num = answer + 1;
							
							
						}else
						{
							door1Num = answer - 1;
							door3Num = x + y;
							
						}
						
						
					}else
					{
						
						door3Num = answer;
						
						if(Random.Range(0,2) == 0)
						{
							
							door1Num = x + y;
							door2Num = answer + 1;
							
							
						}else
						{
							door1Num = answer - 1;
							door2Num = x + y;
						}
						
					}
				
					questionText = x.ToString() + "/" + y.ToString() + "= ?";
				
				
				}
			
			
			}
		
		}else
		{
		
		
		
		}

	
	}
	
	
	
	private void showQuestionAndAnswer()
	{
	
		isQuestionShown = true;
	
		// Pushes the stored text and numbers to the question and door components; the doors show
		// the numbers as plain integers.
		questionRef.setQuestion (questionText);
		door1Ref.setAnswer (door1Num);
		door2Ref.setAnswer (door2Num);
		door3Ref.setAnswer (door3Num);
	
	}
	
	/// <summary>
	/// Only the correct door opens; any correctDoor other than 1 or 2 opens door 3, which covers
	/// the 1-to-3 range from generation.
	/// </summary>
	private void openCorrectDoor()
	{
	
		isCorrectDoorOpen = true;
	
		if (correctDoor == 1) {
		
		
			door1Ref.open();
		
		
		} else if (correctDoor == 2) {
		
			door2Ref.open();
		
		
		} else {
		
			door3Ref.open();
		
		}
	
	
	
	}
	
	
	
}
