/*
 * Shows one answer number on a door and, when opened, clears the number and slides the door aside.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MathBarrierDoor : MonoBehaviour {


	public Text answerText;
	public int doorNum;

	// Use this for initialization
	void Start () {
	}
	
	

	public void setAnswer(int answer)
	{
	
		answerText.text = answer.ToString ();

	
	}
	
	public void open()
	{
	
		answerText.text = string.Empty;
		StartCoroutine(doorSlide());
	
	}
	
	
	private IEnumerator doorSlide()
	{
	


		yield return StartCoroutine(MoveObject(transform, transform.position, transform.position + transform.forward * .05f, 0.08F));

        if (doorNum == 1)
        {
            // Each step waits for the previous one to finish and reads transform.position afresh,
            // so the sideways slide starts where the push ended. Door 1 moves along its right
            // axis, every other doorNum against it.
            yield return StartCoroutine(MoveObject(transform, transform.position, transform.position + transform.right * .9f, 0.3F));
        }
        else if (doorNum == 2)
        {
            yield return StartCoroutine(MoveObject(transform, transform.position, transform.position - transform.right * .9f, 0.3F));
        }
        else
        {
            yield return StartCoroutine(MoveObject(transform, transform.position, transform.position - transform.right * .9f, 0.3F));
        }




	}
	
	IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{

		float i = 0.0f;
		float rate = 1.0f / time;
		// i grows by deltaTime / time each frame and Lerp clamps it to 1, so the last frame lands
		// exactly on endPos; at 0.3 seconds and 60 fps that takes about 18 frames.
		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
	
	
	
}
