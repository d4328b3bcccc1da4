// The engine stand-in's frame loop: not a Unity API. Unity runs the scene scripts; here the host (the example
// program or a test) calls Frame/Run, and this sends the engine's messages to the live MonoBehaviours.
// Messages are the behaviours' own (usually private) methods, found by name and cached per type.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class EngineStandIn
    {
        class Timer { public MonoBehaviour target; public string method; public double due; }

        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>(); // creation order
        static readonly List<Timer> timers = new List<Timer>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> cache = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        internal static readonly List<Object> pending = new List<Object>(); // Destroy calls made in this frame
        internal static bool inFrame, quitRequested;
        internal static int mainThread = -1;

        // One frame: Start (once) then Update per behaviour, then LateUpdate, FixedUpdate, each camera's
        // render messages, OnGUI, due Invoke timers, the frame's Destroy calls; then time moves on 0.02 s.
        public static void Frame()
        {
            mainThread = Thread.CurrentThread.ManagedThreadId;
            inFrame = true;
            try
            {
                MonoBehaviour[] all = behaviours.ToArray();
                foreach (MonoBehaviour b in all)
                {
                    if (!Live(b)) continue;
                    if (!b.started)
                    {
                        b.started = true;
                        Send(b, "Start");
                        if (!Live(b)) continue;
                    }
                    Send(b, "Update");
                }
                SendAll(all, "LateUpdate");
                SendAll(all, "FixedUpdate");
                foreach (Object o in Object.live.ToArray())
                {
                    var cam = o as Camera;
                    if (cam == null || !cam.enabled) continue;
                    MonoBehaviour[] own = Array.FindAll(all, b => b.gameObject == cam.gameObject);
                    SendAll(own, "OnPreCull");
                    SendAll(own, "OnPreRender");
                    SendAll(all, "OnRenderObject");
                    SendAll(own, "OnPostRender");
                    SendAll(own, "OnRenderImage", cam.Target, null); // null destination: the screen
                }
                SendAll(all, "OnGUI");
                FireTimers();
                while (pending.Count > 0)
                {
                    Object o = pending[0];
                    pending.RemoveAt(0);
                    Object.DestroyImmediate(o);
                }
                behaviours.RemoveAll(b => b.destroyed);
            }
            finally { inFrame = false; }
            Time.now += 0.02;
            Time.frameCount++;
        }

        // Runs frames until that count or until Application.Quit(); returns the frames run.
        public static int Run(int frames)
        {
            int n = 0;
            for (; n < frames && !quitRequested; n++) Frame();
            return n;
        }

        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour b in behaviours.ToArray()) if (b) Send(b, "OnApplicationPause", paused);
        }

        public static void Quit()
        {
            foreach (MonoBehaviour b in behaviours.ToArray()) if (b) Send(b, "OnApplicationQuit");
        }

        // Back to a fresh engine (between tests): log handlers and timers dropped, every object destroyed
        // (OnDestroy runs), time 0, no quit request, no queued clicks, Application values at their defaults.
        public static void Reset()
        {
            mainThread = Thread.CurrentThread.ManagedThreadId;
            Application.ResetState();
            timers.Clear();
            pending.Clear();
            inFrame = false;
            foreach (Object o in Object.live.ToArray()) Object.DestroyImmediate(o);
            Object.live.Clear();
            behaviours.Clear();
            Time.now = 0;
            Time.frameCount = 0;
            quitRequested = false;
            GUILayout.clicks.Clear();
            Microphone.End(null);
            Microphone.pluggedIn = true;
        }

        internal static void Added(MonoBehaviour b)
        {
            behaviours.Add(b);
            Send(b, "Awake");
        }

        internal static void AddTimer(MonoBehaviour b, string method, float delay)
        {
            timers.Add(new Timer { target = b, method = method, due = Time.now + delay });
        }

        static void FireTimers()
        {
            Predicate<Timer> due = t => t.due <= Time.now + 1e-6;
            List<Timer> fire = timers.FindAll(due);
            timers.RemoveAll(due);
            foreach (Timer t in fire.OrderBy(x => x.due))
            {
                if (!t.target) continue;
                MethodInfo m = Method(t.target.GetType(), t.method);
                if (m == null || m.GetParameters().Length != 0)
                    Debug.LogError("Trying to Invoke method: " + t.target.GetType().Name + "." + t.method + " couldn't be called.");
                else Call(t.target, m, new object[0]);
            }
        }

        static bool Live(MonoBehaviour b) { return b && b.enabled; }

        static void SendAll(MonoBehaviour[] list, string message, params object[] args)
        {
            foreach (MonoBehaviour b in list) if (b.started && Live(b)) Send(b, message, args);
        }

        internal static void Send(MonoBehaviour b, string message, params object[] args)
        {
            MethodInfo m = Method(b.GetType(), message);
            if (m != null && m.GetParameters().Length == args.Length) Call(b, m, args);
        }

        // An exception from a behaviour is logged as an error and the loop goes on, as in Unity.
        static void Call(MonoBehaviour b, MethodInfo m, object[] args)
        {
            try { m.Invoke(b, args); }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Debug.Write(LogType.Error, inner.GetType().Name + ": " + inner.Message, inner.StackTrace);
            }
        }

        // The method of that name declared by the behaviour's class or a base class below MonoBehaviour.
        static MethodInfo Method(Type type, string name)
        {
            Dictionary<string, MethodInfo> byName;
            if (!cache.TryGetValue(type, out byName)) cache[type] = byName = new Dictionary<string, MethodInfo>();
            MethodInfo found;
            if (byName.TryGetValue(name, out found)) return found;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; found == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                found = t.GetMethods(flags).FirstOrDefault(mi => mi.Name == name);
            return byName[name] = found;
        }
    }
}
