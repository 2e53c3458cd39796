using UnityEngine;

public class ContinuePointsManager : MonoBehaviour
{
    public ContinuePoint[] continuePoints;
    public GameObject[] startObjects;

    void Start()
    {
    }

    //when the beginning the game comes from start 
    public void beginningFromStart()
    {
        //activate important objects manually
        foreach (GameObject i in startObjects)
        {
            i.SetActive(true);
        }
    }

    public Transform getContinuePosition(int posNum)
    {
        // posNum indexes the array directly; a value out of range throws IndexOutOfRangeException.
        // The point's objects are activated before its transform is returned.
        continuePoints[posNum].activateObjects();

        return continuePoints[posNum].transform;
    }
}
