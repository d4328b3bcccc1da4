// Stand-in for UnityEngine (the engine): Object, the base of what the engine keeps, with Unity's null rules
// (a destroyed object equals null and tests false), Destroy/DestroyImmediate; ScriptableObject; Resources
// over the list of live objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        // Every live object in creation order (GameObject.Find, Resources, EngineStandIn.Reset).
        internal static readonly List<Object> live = new List<Object>();
        internal bool destroyed, dying;
        string _name = "";

        public Object() { live.Add(this); }

        public virtual string name { get { return _name; } set { _name = value; } }

        // Inside a frame the object goes at the end of the frame, outside one at once.
        public static void Destroy(Object obj)
        {
            if (obj == null) return;
            if (EngineStandIn.inFrame) EngineStandIn.pending.Add(obj); else obj.DestroyNow();
        }

        public static void DestroyImmediate(Object obj) { if (obj != null) obj.DestroyNow(); }

        internal virtual void DestroyNow() { destroyed = true; live.Remove(this); }

        static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public override bool Equals(object o) { return (o == null || o is Object) && this == (Object)o; }

        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
    }

    public class ScriptableObject : Object { }

    public static class Resources
    {
        public static Object[] FindObjectsOfTypeAll(Type type) { return Object.live.FindAll(type.IsInstanceOfType).ToArray(); }
    }
}
