// Stand-in for the Unity engine: its scene objects (Object, GameObject, Component, Transform and
// the behaviours), written from what src/ calls. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public override string ToString() => $"{name} ({GetType().FullName})";

        /// <summary>A GameObject leaves the scene with its children; a Component leaves its GameObject.</summary>
        public static void Destroy(Object obj)
        {
            // Removal happens at once, whereas Unity delays destruction until after the current
            // frame's updates; the destroyed object also stays non-null here, unlike Unity's,
            // which compares equal to null.
            if (obj is GameObject go)
                go.transform.Detach();
            else if (obj is Component component)
                component.gameObject.components.Remove(component);
        }

        /// <summary>Destroyed at the first frame after that many seconds.</summary>
        public static void Destroy(Object obj, float t) => Engine.DestroyLater(obj, t);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copy = Copy(original);
            GameObjectOf(copy).transform.position = position;
            return copy;
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var copy = Copy(original);
            GameObjectOf(copy).transform.SetParent(parent);
            return copy;
        }

        static GameObject GameObjectOf(Object obj) => obj as GameObject ?? ((Component)obj).gameObject;

        // Copies the GameObject with its children and components; fields that pointed inside the
        // original point at the same places inside the copy.
        static T Copy<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            CopyTree(GameObjectOf(original), map);
            foreach (var component in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                for (var type = component.GetType(); type != typeof(Object); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(component) is Object target && map.TryGetValue(target, out var inCopy))
                            field.SetValue(component, inCopy);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject original, Dictionary<Object, Object> map)
        {
            // The copy keeps the original's name and is sent no Awake, whereas Unity adds
            // "(Clone)" to the name and calls Awake on the copy's scripts.
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.position = original.transform.position;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var component in original.components.Skip(1))
            {
                var clone = (Component)component.MemberwiseClone();
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (var child in original.transform.children)
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform);
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>A new GameObject is a root of the active scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.roots.Add(this);
        }

        /// <summary>
        /// Only the flag changes; Unity also sends OnEnable or OnDisable, and Awake on first
        /// activation.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        /// <summary>While the component is constructed, Application.persistentDataPath refuses, as in Unity.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component;
            Application.constructing = true;
            try
            {
                // No Awake or OnEnable is sent here, whereas Unity calls them at once when the
                // component is added to an active object; here Awake comes only from Engine.Load.
                component = new T { gameObject = this };
            }
            finally
            {
                Application.constructing = false;
            }
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        /// <summary>Itself first, then its children depth first, in order.</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            found.AddRange(components.OfType<T>());
            foreach (var child in transform.children)
                child.gameObject.Collect(found, includeInactive);
        }

        /// <summary>
        /// Only whole names match; Unity also accepts a path with '/' and walks the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.All().FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.All().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position { get; set; }
        public Transform parent { get; private set; }
        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        /// <summary>Finds a child by a path such as "a/b", inactive children too.</summary>
        public Transform Find(string n)
        {
            Transform found = this;
            foreach (var part in n.Split('/'))
                found = found?.children.FirstOrDefault(c => c.gameObject.name == part);
            return found;
        }

        public void SetParent(Transform p)
        {
            Detach();
            parent = p;
            if (p != null) p.children.Add(this);
            else Engine.roots.Add(gameObject);
        }

        internal void Detach()
        {
            if (parent != null) parent.children.Remove(this);
            else Engine.roots.Remove(gameObject);
            parent = null;
        }
    }

    public class Behaviour : Component { }
    public class MonoBehaviour : Behaviour { }
    public class ScriptableObject : Object { }
    public class Canvas : Behaviour { }
    public class GUISkin : ScriptableObject { }
}
