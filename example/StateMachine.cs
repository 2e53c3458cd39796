// The host's part of an animator controller, which is an engine asset not written here: a state that
// a script asks for with the bool of that name is crossfaded to, as the controller's transitions do.
// The body's jump is a chain: the Jump bool leads to Jump_b, which plays out in 0.4 s to Jump_c, which
// plays out in 0.3 s back to Run (clip lengths at animator speed 1).
using UnityEngine;

public class StateMachine : MonoBehaviour
{
    public string[] states;
    public bool jumps;

    int lastState;
    float played;

    void LateUpdate()
    {
        Animator animator = GetComponent<Animator>();
        int current = animator.GetCurrentAnimatorStateInfo(0).fullPathHash;
        played = current == lastState ? played + Time.deltaTime * animator.speed : 0;
        lastState = current;
        if (jumps && !animator.IsInTransition(0))
        {
            if (animator.GetBool("Jump") && current != Hash("Jump_b"))
            {
                animator.CrossFade("Jump_b", 0.1f);
            }
            else if (current == Hash("Jump_b") && played >= 0.4f)
            {
                animator.CrossFade("Jump_c", 0.1f);
            }
            else if (current == Hash("Jump_c") && played >= 0.3f)
            {
                animator.CrossFade("Run", 0.1f);
            }
        }
        foreach (string state in states)
        {
            if (animator.GetBool(state) && !animator.IsInTransition(0) && current != Hash(state))
            {
                animator.CrossFade(state, 0.1f);
            }
        }
    }

    static int Hash(string state)
    {
        return Animator.StringToHash("Base Layer." + state);
    }
}
