using UnityEngine;

public class TransformFollow : MonoBehaviour {

	public Transform target; 
	
	
	Vector3 offset;

	// Use this for initialization
	void Start () {

		offset = new Vector3(0, 2.3f, -3.7f);
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// Offset is 2.3 up and 3.7 behind in the target's local space; height stays pinned at 2.3
		// so jumps do not move the camera, and only the target's yaw is copied.
		transform.position = new Vector3(target.TransformPoint(offset).x, 2.3f, target.TransformPoint(offset).z);
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, target.eulerAngles.y, 0);
	}
}
