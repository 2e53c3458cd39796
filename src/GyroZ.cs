/*
 * Drives this object's local rotation from the device gyroscope when the hardware has one, and
 * reports the resulting z angle as a whole number.
 */
using UnityEngine;

public class GyroZ : MonoBehaviour {
    private Quaternion rot;
    private bool gyroEnabled;

	private void Start () {
        gyroEnabled = EnableGyro();
	}


	private void Update () {
        if (gyroEnabled == true)
        {
            transform.localRotation = Input.gyro.attitude * rot;
        }
	}



    private bool EnableGyro()
    {
        if (SystemInfo.supportsGyroscope)
        {
            Input.gyro.enabled = true;
            rot = new Quaternion(0, 0, 1, 0);
            return true;

        }
        return false;
    }


    public int getRotation()
    {
        // eulerAngles.z lies in the 0 to 360 range and the cast truncates, so 359.7 gives 359.
        return (int)transform.localRotation.eulerAngles.z;
    }




}
