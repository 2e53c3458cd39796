// Stand-in for the Unity engine's Animator. There is no controller asset: the host plays its part
// with Play and CrossFade (in transition for that many seconds, in the old state meanwhile), sets the
// curve values with SetFloat and reads with GetBool what a script asked for.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public int fullPathHash { get; internal set; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        int state, nextState;
        float transitionLeft;

        public float speed { get; set; } = 1;

        public static int StringToHash(string name)
        {
            return name.GetHashCode();
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            return floats.TryGetValue(name, out float value) ? value : 0;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { fullPathHash = state };
        }

        public bool IsInTransition(int layerIndex)
        {
            return transitionLeft > 0;
        }

        /// <summary>A state's name, or its path such as "Base Layer.Run".</summary>
        public void Play(string stateName)
        {
            state = Hash(stateName);
            transitionLeft = 0;
        }

        public void CrossFade(string stateName, float seconds)
        {
            nextState = Hash(stateName);
            transitionLeft = seconds;
        }

        internal void Advance(float seconds)
        {
            if (transitionLeft > 0 && (transitionLeft -= seconds) <= 1e-6f)
            {
                state = nextState;
                transitionLeft = 0;
            }
        }

        static int Hash(string stateName)
        {
            return StringToHash(stateName.Contains('.') ? stateName : "Base Layer." + stateName);
        }
    }
}
