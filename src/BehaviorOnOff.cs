/*
 * Enables the assigned behaviour while this renderer is visible to any camera and disables it
 * otherwise.
 */
using UnityEngine;

public class BehaviorOnOff : MonoBehaviour
{
    public Behaviour parentBehavior;

    void Start()
    {
    }

    void OnBecameVisible()
    {
        parentBehavior.enabled = true;
    }

    void OnBecameInvisible()
    {
        parentBehavior.enabled = false;
    }
}
