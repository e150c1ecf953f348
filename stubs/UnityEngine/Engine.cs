// A plain stand-in for the Unity engine, which is not rebuilt here: only the members that the game
// code, the example and the tests call, each doing its plain work, with no rendering or layout.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// Copies a GameObject with its children and their components.
        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)(Object)((GameObject)(Object)original).Copy();
        }

        /// Takes effect when the frame ends (EngineLoop.EndFrame).
        public static void Destroy(Object obj)
        {
            EngineLoop.destroyed.Add((GameObject)obj);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        /// Finds the coroutine method by its name and runs it to its first yield.
        public void StartCoroutine(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            EngineLoop.Resume((IEnumerator)method.Invoke(this, null));
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
        }

        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        public void SetActive(bool value)
        {
            active = value;
        }

        /// Adds the component and calls its Awake, as the engine does.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            MethodInfo awake = typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (awake != null)
                awake.Invoke(component, null);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
                if (component is T found)
                    return found;
            return default(T);
        }

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name);
            copy.active = active;
            foreach (Component component in components)
                if (component != transform)
                    copy.components.Add(component.CopyTo(copy));
            foreach (Transform child in transform)
                child.gameObject.Copy().transform.SetParent(copy.transform, false);
            return copy;
        }
    }

    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// Finds a direct child by its name; null when there is none.
        public Transform Find(string childName)
        {
            return children.Find(child => child.gameObject.name == childName);
        }

        /// There are no positions here, so worldPositionStays changes nothing.
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (this.parent != null)
                this.parent.children.Remove(this);
            this.parent = parent;
            if (parent != null)
                parent.children.Add(this);
        }

        public IEnumerator GetEnumerator()
        {
            return children.GetEnumerator();
        }
    }

    /// Saved values, kept in memory; a key saved as the other type reads as the default.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> saved = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return saved.TryGetValue(key, out object value) && value is int number ? number : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            return saved.TryGetValue(key, out object value) && value is float number ? number : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            saved[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            saved[key] = value;
        }

        public static void DeleteAll()
        {
            saved.Clear();
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c)
        {
            return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        }
    }

    public class Sprite : Object
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }

    /// Stands for the engine's loop, which the host (the example or a test) drives.
    public static class EngineLoop
    {
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        static List<(IEnumerator routine, float wait)> waiting = new List<(IEnumerator, float)>();

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
                waiting.Add((routine, routine.Current is WaitForSeconds delay ? delay.seconds : 0f));
        }

        /// Ends a frame the given seconds after the last one: resumes the coroutines whose wait has
        /// run out, then removes the destroyed objects from their parents.
        public static void EndFrame(float seconds)
        {
            List<(IEnumerator routine, float wait)> due = waiting;
            waiting = new List<(IEnumerator, float)>();
            foreach ((IEnumerator routine, float wait) in due)
            {
                if (wait <= seconds)
                    Resume(routine);
                else
                    waiting.Add((routine, wait - seconds));
            }
            foreach (GameObject gameObject in destroyed)
                gameObject.transform.SetParent(null, false);
            destroyed.Clear();
        }
    }
}
