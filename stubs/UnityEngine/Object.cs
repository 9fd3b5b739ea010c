// Stands in for the Unity engine's objects: Object, GameObject, Component, Behaviour, MonoBehaviour.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        public bool destroyed, kept;

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Only copies a GameObject: passing a component throws NullReferenceException, whereas
        /// Unity clones its object and returns the matching component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => Copy(original as GameObject, original.name + "(Clone)") as T;

        private static GameObject Copy(GameObject from, string name)
        {
            GameObject copy = new GameObject(name) { tag = from.tag };
            copy.SetActive(from.activeSelf);
            foreach (Component c in from.GetComponents<Component>())
            {
                // Values are copied; events and references are not, as listeners added at run time are not.
                Component made = copy.AddComponent(c.GetType());
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (f.FieldType.IsValueType || f.FieldType == typeof(string)) f.SetValue(made, f.GetValue(c));
            }
            foreach (Transform child in from.transform.children)
                Copy(child.gameObject, child.gameObject.name).transform.SetParent(copy.transform);
            return copy;
        }

        /// <summary>
        /// Takes effect at once, unlike Unity's end-of-frame destroy; a destroyed component stays
        /// in its object's list, where Unity removes it.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject g)
            {
                GameObject.all.Remove(g);
                foreach (Component c in g.GetComponents<Component>()) c.destroyed = true;
                for (int i = g.transform.childCount - 1; i >= 0; i--) Destroy(g.transform.GetChild(i).gameObject);
                g.transform.SetParent(null);
            }
        }

        public static void DontDestroyOnLoad(Object target) => target.kept = true;
    }

    public class GameObject : Object
    {
        // Every object of the scene; a layout being loaded is not in the scene.
        public static List<GameObject> all = new List<GameObject>();
        public static bool loading;
        public string tag = "Untagged";
        public readonly Transform transform;
        private readonly List<Component> _components = new List<Component>();
        private bool _active = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            if (!loading) all.Add(this);
        }
        public GameObject gameObject => this;
        public bool activeSelf => _active;
        public bool activeInHierarchy => _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => _active = value;

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            _components.Add(c);
            // Awake runs even on an inactive object, which Unity skips, and here it runs before
            // Instantiate copies the field values in.
            MonoBehaviour.Send(c, "Awake");
            return c;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public T GetComponent<T>() => _components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => _components.OfType<T>().ToArray();

        /// <summary>
        /// An undefined tag gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>()
        {
            // Self and active children, as the engine does by default.
            IEnumerable<T> found = gameObject.GetComponents<T>();
            foreach (Transform child in transform.children)
                if (child.gameObject.activeSelf) found = found.Concat(child.GetComponentsInChildren<T>());
            return found.ToArray();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        // Calls a message such as Awake, Start or Update when the behaviour has it.
        public static void Send(Component c, string message) =>
            c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(c, null);
    }
}
