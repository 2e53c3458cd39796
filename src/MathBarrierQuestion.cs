using UnityEngine;
using UnityEngine.UI;

public class MathBarrierQuestion : MonoBehaviour {

	public Text questionText;
	
	// Use this for initialization
	void Start () {
		
	
	}
	
	public void setQuestion(string question)
	{
		// Replaces the whole text; the caller supplies any formatting, such as the "= ?" suffix.
		questionText.text = question;
	
	
	}

}
