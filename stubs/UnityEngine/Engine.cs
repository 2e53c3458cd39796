// Host side of the engine stand-in, not part of Unity's API: the frame loop that calls the scripts
// as the engine does, the scene loads that it hands to the host, and a reset for a new run.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Builds what the named scene holds, once the objects of the last one are gone.</summary>
        public static Action<string> sceneBuilder;

        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static string sceneToLoad;
        static double fixedTime;

        /// <summary>One frame: Start where due, FixedUpdate for each 0.02 s passed, Update, the
        /// animators, the coroutines, LateUpdate; then destroyed objects go and a scene loads.</summary>
        public static void Frame(float seconds)
        {
            Time.frameCount++;
            Time.time += seconds;
            Call(null);
            for (; fixedTime + Time.fixedDeltaTime <= Time.time + 1e-6; fixedTime += Time.fixedDeltaTime)
            {
                Time.deltaTime = Time.fixedDeltaTime;
                Call("FixedUpdate");
            }
            Time.deltaTime = seconds;
            Call("Update");
            foreach (Animator animator in GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Animator>()).ToArray())
            {
                animator.Advance(seconds);
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                coroutine.Resume();
            }
            coroutines.RemoveAll(c => c.done);
            Call("LateUpdate");
            destroyed.ForEach(g => g.Remove());
            destroyed.Clear();
            if (sceneToLoad != null)
            {
                string scene = sceneToLoad;
                sceneToLoad = null;
                GameObject.all.Where(g => g.transform.parent == null && !g.kept).ToList().ForEach(g => g.Remove());
                SceneManager.activeScene = scene;
                sceneBuilder?.Invoke(scene);
            }
        }

        /// <summary>Frames of 0.02 s for that much game time.</summary>
        public static void Run(float seconds)
        {
            for (int frames = (int)Math.Round(seconds / Time.fixedDeltaTime); frames > 0; frames--)
            {
                Frame(Time.fixedDeltaTime);
            }
        }

        /// <summary>Removes every object, kept ones too, and what waits for the next frame.</summary>
        public static void Reset()
        {
            GameObject.all.ToList().ForEach(g => g.Remove());
            coroutines.Clear();
            destroyed.Clear();
            sceneToLoad = null;
        }

        static void Call(string message)
        {
            foreach (MonoBehaviour behaviour in GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray())
            {
                if (behaviour.enabled && behaviour.gameObject.activeInHierarchy && !behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
                if (message != null && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.Send(message);
                }
            }
        }
    }
}
