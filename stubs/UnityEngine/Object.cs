// Stand-in for the Unity engine (UnityEngine), not Unity itself: the objects, components and
// lifecycle that this project's scripts use, behaving as Unity's do for them. Host.cs runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // Unity's null: a destroyed object equals null and converts to false.
        static bool Gone(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Gone(o);

        /// <summary>
        /// Destroy works at once and only on a GameObject; a component passed here stays. Unity
        /// removes a component too and defers either until the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) => (obj as GameObject)?.Kill();

        /// <summary>
        /// This does nothing, since no scene loads here; Unity marks the object to outlive a scene
        /// load.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static T FindObjectOfType<T>() where T : Object =>
            Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        /// <summary>Clones a GameObject with its children and components; references inside it
        /// point at the clones. The clone wakes as a new object does.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            // Only a GameObject can be cloned here; Unity also accepts a component, cloning its
            // object and returning the copy's component.
            var copy = Copy((GameObject)original, map);
            foreach (var c in map.Values.OfType<Component>())
                for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var clone)) f.SetValue(c, clone);
            // Rotation is ignored and the position is set as local, where Unity places the clone
            // at both in world space.
            copy.transform.localPosition = position;
            copy.Refresh();
            return copy;
        }

        static GameObject Copy(GameObject g, Dictionary<Object, Object> map)
        {
            var n = new GameObject(g.name + "(Clone)") { tag = g.tag, active = g.active };
            map[g] = n;
            map[g.transform] = n.transform;
            foreach (var c in g.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)c.MemberwiseClone();
                if (clone is Behaviour b) b.awoken = b.live = b.started = false;
                n.components.Add(clone);
                map[c] = clone;
            }
            foreach (var child in g.transform.children)
            {
                var t = Copy(child.gameObject, map).transform;
                t.parent = n.transform;
                n.transform.children.Add(t);
            }
            return n;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>On an active object Awake and OnEnable run at once; on an inactive one they
        /// wait until it is activated.</summary>
        public T AddComponent<T>() where T : Component
        {
            var c = (T)Activator.CreateInstance(typeof(T));
            c.gameObject = this;
            components.Add(c);
            (c as Behaviour)?.Refresh();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() =>
            activeInHierarchy && GetComponent<T>() is T c ? c
            : transform.children.Select(t => t.gameObject.GetComponentInChildren<T>()).FirstOrDefault(x => x != null);

        public void SetActive(bool value)
        {
            active = value;
            Refresh();
        }

        /// <summary>Calls the method of that name on every MonoBehaviour of this object: the host
        /// delivers OnTriggerEnter, OnTriggerStay and OnTriggerExit this way.</summary>
        public void SendMessage(string methodName, object value)
        {
            // A name that no behaviour has is no error here, where Unity's default for SendMessage
            // logs one.
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Send(methodName, value);
        }

        internal void Refresh()
        {
            foreach (var b in components.OfType<Behaviour>().ToList()) b.Refresh();
            foreach (var t in transform.children.ToList()) t.gameObject.Refresh();
        }

        internal void Kill()
        {
            if (destroyed) return;
            foreach (var t in transform.children.ToList()) t.gameObject.Kill();
            foreach (var c in components)
            {
                // Destroying sends OnDisable but never OnDestroy, which Unity also calls.
                if (c is Behaviour b && b.live) { b.live = false; b.Send("OnDisable"); }
                c.destroyed = true;
            }
            destroyed = true;
            transform.parent?.children.Remove(transform);
            Host.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            gameObject.Refresh();
        }
    }

    public class Behaviour : Component
    {
        bool on = true;
        internal bool awoken, live, started;

        /// <summary>Turning it off runs OnDisable, turning it on OnEnable.</summary>
        public bool enabled
        {
            get { return on; }
            set { on = value; Refresh(); }
        }

        internal void Refresh()
        {
            if (destroyed || !gameObject.activeInHierarchy) { if (live) { live = false; Send("OnDisable"); } return; }
            if (!awoken) { awoken = true; Send("Awake"); }
            if (live != on) { live = !live; Send(live ? "OnEnable" : "OnDisable"); }
        }

        /// <summary>Runs a message found by name at any access level; none is no error.</summary>
        internal object Send(string message, object value = null)
        {
            var m = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == message && x.GetParameters().Length == (value == null ? 0 : 1));
            try { return m?.Invoke(this, value == null ? null : new[] { value }); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Host.Run(this, routine);

        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Host.clock + time));

        public static void print(object message) => Debug.Log(message);
    }
}
