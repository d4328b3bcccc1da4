// Stand-in for UnityEngine (the engine): GameObject and its components (Component, Behaviour, MonoBehaviour).
// AddComponent sends Awake; the frame loop in EngineStandIn sends the rest.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        int _layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
        }

        public Transform transform { get; private set; }

        public int layer
        {
            get { return _layer; }
            set
            {
                if (value < 0 || value > 31) Debug.LogError("A game object can only be in one layer. The layer needs to be in the range [0...31]");
                else _layer = value;
            }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        /// <summary>
        /// Awake is sent here but OnEnable is not, unlike Unity, which sends OnEnable right after
        /// Awake to a newly added behaviour that is enabled.
        /// </summary>
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            var b = c as MonoBehaviour;
            if (b != null) EngineStandIn.Added(b);
            return c;
        }

        void Attach(Component c) { c.gameObject = this; components.Add(c); }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T) return (T)(object)c;
            return default(T);
        }

        public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }

        // "Name" finds any object of that name; "A/B/C" (or "/A/B/C") walks from a root A down its children.
        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            int first = parts[0].Length == 0 && parts.Length > 1 ? 1 : 0;
            string rest = string.Join("/", parts, first + 1, parts.Length - first - 1);
            foreach (Object o in live)
            {
                var g = o as GameObject;
                if (g == null || g.name != parts[first]) continue;
                if (parts.Length == 1) return g;
                if (g.transform.parent != null) continue;
                Transform t = rest.Length == 0 ? g.transform : g.transform.Find(rest);
                if (t != null) return t.gameObject;
            }
            return null;
        }

        // Children first, then this object's components (OnDestroy), then the object itself.
        internal override void DestroyNow()
        {
            if (destroyed || dying) return;
            dying = true;
            foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
            foreach (Component c in components.ToArray()) c.DestroyNow();
            transform.Unlink();
            base.DestroyNow();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject != null ? gameObject.name : base.name; }
            set { if (gameObject != null) gameObject.name = value; else base.name = value; }
        }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

        internal override void DestroyNow()
        {
            if (destroyed || dying) return;
            dying = true;
            var b = this as MonoBehaviour;
            if (b != null) EngineStandIn.Send(b, "OnDestroy");
            if (gameObject != null) gameObject.components.Remove(this);
            base.DestroyNow();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Changing enabled sends no message in this stub, unlike Unity, which sends OnEnable or
        /// OnDisable to the behaviour when the value changes.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Calls the method of that name on this behaviour after time seconds of engine time.
        public void Invoke(string methodName, float time) { EngineStandIn.AddTimer(this, methodName, time); }
    }
}
