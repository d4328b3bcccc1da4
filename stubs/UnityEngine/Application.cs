// Stand-in for UnityEngine (the engine): Application (platform, paths, the log event, OpenURL, Quit),
// Debug (console plus Application.logMessageReceived), Time, LayerMask (layer names read from the project's
// ProjectSettings/TagManager.asset) and the enums the code names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor, WindowsEditor, LinuxPlayer, IPhonePlayer, Android, WSAPlayerARM }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);

        // Raised on the main thread only, as in Unity: here the thread of the last EngineStandIn.Frame or
        // Reset or handler added. Messages logged on other threads are printed only.
        public static event LogCallback logMessageReceived
        {
            add { EngineStandIn.mainThread = Thread.CurrentThread.ManagedThreadId; _log += value; }
            remove { _log -= value; }
        }

        static LogCallback _log;

        static string _streamingAssetsPath, _root;
        [ThreadStatic] static bool delivering;

        // Settable for tries; this machine is a desktop player.
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;

        public static bool isMobilePlatform { get { return platform == RuntimePlatform.IPhonePlayer || platform == RuntimePlatform.Android; } }

        // Settable; null gives back the default <project root>/StreamingAssets.
        public static string streamingAssetsPath
        {
            get { return _streamingAssetsPath ?? Path.Combine(ProjectRoot, "StreamingAssets"); }
            set { _streamingAssetsPath = value; }
        }

        public static string bundleIdentifier { get; set; } = DefaultBundle;
        const string DefaultBundle = "com.renneVo";

        // The last address OpenURL was given (no browser here).
        public static string lastOpenedURL { get; private set; }

        public static void OpenURL(string url)
        {
            lastOpenedURL = url;
            Console.WriteLine("OpenURL: " + url);
        }

        // Stops EngineStandIn.Run after the current frame and sends OnApplicationQuit.
        public static void Quit()
        {
            EngineStandIn.quitRequested = true;
            EngineStandIn.Quit();
        }

        // The folder holding ProjectSettings/TagManager.asset, looked for upwards from the assembly's
        // folder, the app's folder and the current directory.
        internal static string ProjectRoot
        {
            get
            {
                if (_root != null) return _root;
                string[] starts = { Path.GetDirectoryName(typeof(Application).Assembly.Location), AppDomain.CurrentDomain.BaseDirectory, Directory.GetCurrentDirectory() };
                foreach (string start in starts)
                    for (string dir = start; !string.IsNullOrEmpty(dir); dir = Path.GetDirectoryName(dir))
                        if (File.Exists(Path.Combine(dir, "ProjectSettings", "TagManager.asset"))) return _root = dir;
                return _root = Directory.GetCurrentDirectory();
            }
        }

        internal static void Deliver(string message, string stackTrace, LogType type)
        {
            int main = EngineStandIn.mainThread;
            LogCallback h = _log;
            if (h == null || delivering || (main != -1 && main != Thread.CurrentThread.ManagedThreadId)) return;
            delivering = true;
            try { h(message, stackTrace, type); }
            catch (Exception e) { Console.WriteLine("Error: in a logMessageReceived handler: " + e); }
            finally { delivering = false; }
        }

        internal static void ResetState()
        {
            _log = null;
            platform = RuntimePlatform.LinuxPlayer;
            _streamingAssetsPath = null;
            bundleIdentifier = DefaultBundle;
            lastOpenedURL = null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Write(LogType.Log, message, ""); }
        public static void LogWarning(object message) { Write(LogType.Warning, message, ""); }
        public static void LogError(object message) { Write(LogType.Error, message, ""); }

        internal static void Write(LogType type, object message, string stackTrace)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
            Application.Deliver(text, stackTrace, type);
        }
    }

    // Engine time: a fixed 0.02 s step per frame, advanced by EngineStandIn.Frame.
    public static class Time
    {
        internal static double now;
        public static float time { get { return (float)now; } }
        public static float deltaTime { get { return 0.02f; } }
        public static int frameCount { get; internal set; }
    }

    public struct LayerMask
    {
        static string[] layers;

        // The layer's index (0-31), or -1 for a name the project's layers don't hold.
        public static int NameToLayer(string layerName)
        {
            if (layers == null) layers = ReadLayers();
            return string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(layers, layerName);
        }

        // The "layers:" list of the YAML tag manager, one "- name" line per layer.
        static string[] ReadLayers()
        {
            var list = new List<string>();
            string file = Path.Combine(Application.ProjectRoot, "ProjectSettings", "TagManager.asset");
            if (!File.Exists(file))
            {
                Debug.LogWarning("LayerMask: no " + file);
                return list.ToArray();
            }
            bool inLayers = false;
            foreach (string line in File.ReadAllLines(file))
            {
                string t = line.Trim();
                if (t == "layers:") inLayers = true;
                else if (inLayers && t.StartsWith("-")) list.Add(t.Substring(1).Trim());
                else if (inLayers) break;
            }
            return list.ToArray();
        }
    }
}
