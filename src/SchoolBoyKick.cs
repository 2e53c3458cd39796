using UnityEngine;

/// <summary>
/// Only empty Start and Update are defined, so this component adds no behavior.
/// </summary>
public class SchoolBoyKick : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
