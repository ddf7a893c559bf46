// Stand-in for the Unity engine, not the engine itself: game objects, their components, the messages that
// Unity sends to scripts (Awake, OnEnable, OnDisable, Start, Update, triggers) and the frame loop, with only
// what the game's scripts call plus the frame step and object list that the host needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>Clones a GameObject with its children and components; fields that point into the original's
        /// hierarchy are pointed at the clone's matching parts.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>();
            GameObject clone = ((GameObject)original).Clone(null, map);
            foreach (Component c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.FieldType.IsValueType && f.GetValue(c) is object v && map.TryGetValue(v, out object copy))
                            f.SetValue(c, copy);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.Sync();
            return clone;
        }
    }

    public sealed class GameObject : Object
    {
        /// <summary>Every object of the scene, for the host.</summary>
        public static readonly List<GameObject> all = new List<GameObject>();
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        readonly List<Component> components = new List<Component>();
        bool self = true, live = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            all.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => self;
        public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public Animation animation => GetComponent<Animation>();
        public bool CompareTag(string tag) => this.tag == tag;

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T c = Attach(new T());
            if (live && c is MonoBehaviour b)
                b.Enable(true);
            return c;
        }

        T Attach<T>(T c) where T : Component
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public void SetActive(bool value)
        {
            self = value;
            Sync();
        }

        /// <summary>Sends OnEnable or OnDisable where this object's or a child's active-in-hierarchy state changed.</summary>
        internal void Sync()
        {
            if (live != activeInHierarchy)
            {
                live = !live;
                foreach (MonoBehaviour b in Behaviours())
                    b.Enable(live);
            }
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Sync();
        }

        /// <summary>Calls the named method, public or private, on each script of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour b in Behaviours())
                b.Send(methodName, value);
        }

        internal MonoBehaviour[] Behaviours() => components.OfType<MonoBehaviour>().ToArray();

        internal GameObject Clone(Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(name) { tag = tag, self = self, live = false };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.Place(parent, transform.localPosition, transform.localRotation);
            foreach (Component c in components.Skip(1))
                map[c] = copy.Attach(c.Copy());
            foreach (Transform child in transform.children)
                child.gameObject.Clone(copy.transform, map);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component { }

    /// <summary>
    /// No physics runs here, so OnTriggerEnter reaches scripts only when it is sent by hand, as
    /// Touch does; in Unity, overlapping colliders raise it.
    /// </summary>
    public class Collider : Component { }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
        bool awoken, started;

        /// <summary>Runs the first step now and one more step each frame.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((this, routine));
        }

        /// <summary>The host's frame: Start for each active script not yet started, then Update, then one step of
        /// each coroutine; keys pressed for this frame are released.</summary>
        public static void Frame()
        {
            MonoBehaviour[] active = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.Behaviours()).ToArray();
            var due = routines.ToArray();
            foreach (MonoBehaviour b in active)
                if (!b.started && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    b.Send("Start");
                }
            foreach (MonoBehaviour b in active)
                if (b.started && b.gameObject.activeInHierarchy)
                    b.Send("Update");
            // Any yielded value waits just one frame here, while Unity honours waits such as
            // WaitForSeconds.
            foreach (var r in due)
                if (!active.Contains(r.owner) || !r.owner.gameObject.activeInHierarchy || !r.routine.MoveNext())
                    routines.Remove(r);
            Input.keysDown.Clear();
        }

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.awoken = copy.started = false;
            return copy;
        }

        internal void Enable(bool on)
        {
            if (on && !awoken)
            {
                awoken = true;
                Send("Awake");
            }
            Send(on ? "OnEnable" : "OnDisable");
        }

        internal void Send(string message, object value = null)
        {
            var key = (GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // A message that no script handles is skipped silently, whereas Unity's SendMessage by
            // default logs a missing-receiver error.
            if (m == null)
                return;
            try
            {
                m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                // The script's exception is thrown on to the caller, so a failing Update ends the
                // frame there; Unity logs it and goes on with the other scripts.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    public class Animation : Behaviour
    {
        string clip;
        public void Play(string animation) => clip = animation;
        public bool IsPlaying(string name) => clip == name;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, whereas in Unity it turns false when a clip that does
        /// not loop ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}
