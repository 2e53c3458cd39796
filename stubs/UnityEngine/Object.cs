// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour): a plain replacement that lets the game's scripts run, written from their calls.
// Messages (Awake, Start, Update, OnTriggerEnter, ...) are found by name, private ones too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>Removes a GameObject at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            // Only a GameObject can be passed here; a component fails this cast, whereas Unity's
            // Destroy also removes a single component.
            Engine.destroyed.Add((GameObject)obj);
        }

        /// <summary>A copy of the GameObject, its components and children, placed there.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject original works here, because a component original gives null and
            // Copy throws, whereas Unity's Instantiate also clones from a component.
            GameObject copy = (original as GameObject).Copy();
            copy.name += "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.SetActive(copy.activeSelf);
            return copy as T;
        }

        /// <summary>Keeps a root GameObject when another scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject).kept = true;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public string name;
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        internal bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // This sends only Awake, and only to scripts not yet awakened; deactivating sends
            // nothing, whereas Unity also calls OnEnable and OnDisable here.
            activeSelf = value;
            if (activeInHierarchy)
            {
                Wake();
            }
        }

        public bool CompareTag(string value)
        {
            return tag == value;
        }

        /// <summary>Finds an active object by name, or by a "Parent/Child" path ending at it.</summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            return all.FirstOrDefault(g => g.activeInHierarchy && g.Matches(path, path.Length - 1));
        }

        bool Matches(string[] path, int index)
        {
            return name == path[index] && (index == 0 || (transform.parent != null && transform.parent.gameObject.Matches(path, index - 1)));
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>This object's components of that type and those of its active children.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = components.OfType<T>().ToList();
            foreach (Transform child in transform.children.Where(c => c.gameObject.activeSelf))
            {
                found.AddRange(child.gameObject.GetComponentsInChildren<T>());
            }
            return found.ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (activeInHierarchy)
            {
                Wake();
            }
            return component;
        }

        /// <summary>Calls the named method on every script of this object, as the engine's physics,
        /// renderer and animation events do.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                behaviour.Send(methodName, value);
            }
        }

        /// <summary>Awake for the scripts of this active hierarchy that have not had it.</summary>
        internal void Wake()
        {
            foreach (MonoBehaviour behaviour in GetComponentsInChildren<MonoBehaviour>())
            {
                if (!behaviour.awake)
                {
                    behaviour.awake = true;
                    behaviour.Send("Awake");
                }
            }
        }

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            copy.components.AddRange(components.Skip(1).Select(c => c.CopyFor(copy)));
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy().transform.Attach(copy.transform);
            }
            return copy;
        }

        internal void Remove()
        {
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Remove();
            }
            transform.Attach(null);
            activeSelf = false;
            all.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.components.OfType<T>().ToArray();
        }

        public Component GetComponent(Type type)
        {
            return gameObject.components.FirstOrDefault(type.IsInstanceOfType);
        }

        internal virtual Component CopyFor(GameObject owner)
        {
            // MemberwiseClone copies fields shallowly, so a field that points at another object of
            // the copied hierarchy still points at the original's, whereas Unity's Instantiate
            // remaps such references to the copies.
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain flag, so setting it calls no OnEnable or OnDisable, unlike Unity.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            Engine.coroutines.Add(coroutine);
            return coroutine;
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        internal void Send(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
        }

        internal override Component CopyFor(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CopyFor(owner);
            copy.awake = copy.started = false;
            return copy;
        }
    }
}
