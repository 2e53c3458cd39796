using UnityEngine;

public class ContinuePoint : MonoBehaviour
{
    public int pointNum;
    public GameObject[] objectsToActivate;

    // Use this for initialization
    void Start()
    {
    }

    //when the player is over the continue point set the latest continue point to this one.
    private void OnTriggerEnter(Collider other)
    {
        // pointNum should equal this point's index in ContinuePointsManager.continuePoints,
        // because that array is indexed by number.
        if (other.gameObject.CompareTag("Player"))
        {
            GameModeAndLevel.current.setLastContinue(pointNum);
        }
    }

    //activate points and parents
    public void activateObjects()
    {
        foreach (GameObject i in objectsToActivate)
        {
            i.SetActive(true);
        }
    }
}
