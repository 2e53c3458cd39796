// Stand-in for the Unity engine's coroutines: StartCoroutine runs a routine to its first yield; then
// the frame loop resumes it after Update: yield null waits a frame, WaitForSeconds game time, and a
// yielded IEnumerator or Coroutine is waited for to its end. An inactive object's coroutines stop.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class Coroutine
    {
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> routines = new Stack<IEnumerator>();
        Coroutine awaited;
        double resumeAt;
        int yieldedInFrame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            routines.Push(routine);
            Step();
        }

        internal void Resume()
        {
            done |= !owner.gameObject.activeInHierarchy;
            if (!done && yieldedInFrame < Time.frameCount && Time.time >= resumeAt - 1e-6 && (awaited == null || awaited.done))
            {
                Step();
            }
        }

        void Step()
        {
            while (routines.Count > 0)
            {
                IEnumerator routine = routines.Peek();
                if (!routine.MoveNext())
                {
                    routines.Pop();
                }
                else if (routine.Current is IEnumerator nested)
                {
                    routines.Push(nested);
                }
                else
                {
                    awaited = routine.Current as Coroutine;
                    resumeAt = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
                    yieldedInFrame = Time.frameCount;
                    return;
                }
            }
            done = true;
        }
    }
}
