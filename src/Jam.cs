/*
 * Spins the object about its local up axis, a full turn every four seconds, until pickedUp
 * destroys it.
 */
using UnityEngine;

public class Jam : MonoBehaviour {

    private float speed = 90f;
    
	private void Start () {
	
	}



	private void Update ()
    {
        transform.Rotate(Vector3.up, speed * Time.deltaTime);
	}
    
    public void pickedUp()
    {

        Destroy(gameObject);

    }
  
}
