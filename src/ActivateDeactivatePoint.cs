/*
 * When a Player-tagged collider enters this trigger, every listed object is switched off and then
 * every activate-list object on, so one in both lists ends active.
 */
using UnityEngine;

public class ActivateDeactivatePoint : MonoBehaviour
{
    public GameObject[] objectsToDeactivate;
    public GameObject[] objectsToActivate;

    // Use this for initialization
    void Start()
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            foreach(GameObject i in objectsToDeactivate)
            {
                i.SetActive(false);
            }

            foreach (GameObject i in objectsToActivate)
            {
                i.SetActive(true);
            }
        }
    }
}
