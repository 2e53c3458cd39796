// The host's part of an animator controller, which is an engine asset not written here: a state that
// a script asks for with the bool of that name is crossfaded to, as the controller's transitions do.
using UnityEngine;

public class StateMachine : MonoBehaviour
{
    public string[] states;

    void LateUpdate()
    {
        Animator animator = GetComponent<Animator>();
        foreach (string state in states)
        {
            if (animator.GetBool(state) && !animator.IsInTransition(0)
                && animator.GetCurrentAnimatorStateInfo(0).fullPathHash != Animator.StringToHash("Base Layer." + state))
            {
                animator.CrossFade(state, 0.1f);
            }
        }
    }
}
