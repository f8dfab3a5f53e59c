// Stand-in for the Unity engine: a plain replacement written from what the game's scripts call,
// so they build and run outside the engine. Not the engine; it draws, plays and loads nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        bool destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// Destroy takes effect at once in this stub, so this conversion is false right after the
        /// call; Unity defers destruction until the end of the frame.
        /// </summary>
        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        /// <summary>
        /// Only a GameObject original works here, and the position is set as localPosition with the
        /// rotation ignored; Unity also accepts components and sets world position and rotation.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var clone = ((GameObject)(Object)original).Clone();
            clone.transform.localPosition = position;
            clone.Enable();
            return (T)(Object)clone;
        }

        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                GameObject.live.Remove(go);
                go.components.ForEach(c => c.destroyed = true);
                go.transform.children.ToList().ForEach(t => Destroy(t.gameObject));
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            Debug.Log("DontDestroyOnLoad " + target.name);
        }

        public static Object FindObjectOfType(Type type)
        {
            return GameObject.live.Where(g => g.activeSelf).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            live.Add(this);
        }

        /// <summary>
        /// Switching off calls no OnDisable, and switching on wakes only this object's own
        /// components, not its children's; Unity does both.
        /// </summary>
        public void SetActive(bool value)
        {
            bool wasActive = activeSelf;
            activeSelf = value;
            if (value && !wasActive) Enable();
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (activeSelf) c.Enable();
            return c;
        }

        /// <summary>
        /// A missing receiver is skipped without a word, and inactive objects still receive the
        /// message; Unity by default logs an error when there is no receiver and sends nothing to
        /// inactive objects.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToList())
            {
                var m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (m != null) m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
            }
        }

        internal void Enable()
        {
            if (activeSelf) components.ToList().ForEach(c => c.Enable());
        }

        internal GameObject Clone()
        {
            var clone = new GameObject(name + "(Clone)") { activeSelf = activeSelf };
            clone.transform.localScale = transform.localScale;
            foreach (var c in components)
            {
                var copy = c.Copy();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            foreach (var child in transform.children) child.gameObject.Clone().transform.parent = clone.transform;
            return clone;
        }
    }

    public class Component : Object
    {
        bool awake;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal Component Copy()
        {
            var copy = (Component)MemberwiseClone();
            copy.awake = false;
            return copy;
        }

        internal void Enable()
        {
            if (!awake)
            {
                awake = true;
                Call("Awake");
            }
            Call("OnEnable");
        }

        void Call(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class MonoBehaviour : Component
    {
        public void StopAllCoroutines() { Debug.Log(name + " StopAllCoroutines"); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
            {
                t = t?.children.FirstOrDefault(c => c.name == part);
            }
            return t;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }

        public static Vector3 operator *(Vector3 v, float f) { return new Vector3(v.x * f, v.y * f, v.z * f); }

        public override string ToString() { return string.Format("({0}, {1}, {2})", x, y, z); }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Resources
    {
        public static void UnloadUnusedAssets() { Debug.Log("Resources.UnloadUnusedAssets"); }
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class Material : Object { }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) { Debug.Log(name + " PlayOneShot " + clip.name); }
    }

    public class Animation : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log(name + " Animation.Play");
        }
    }

    public class HideInInspector : Attribute { }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public bool interactable = true;
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Material material;
    }

    public class Text : Component
    {
        public string text;
    }
}
