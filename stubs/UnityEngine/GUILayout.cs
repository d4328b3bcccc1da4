// Stand-in for UnityEngine.GUILayout (the immediate-mode GUI): a console renderer. Labels are printed, buttons
// are printed as [text] and report a click that the host or a test queued with QueueClick.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUILayout
    {
        internal static readonly List<string> clicks = new List<string>();

        // Not a Unity API: the next Button(text) returns true (once per queued click).
        public static void QueueClick(string text) { clicks.Add(text); }

        public static void Label(string text) { Console.WriteLine(text); }

        public static bool Button(string text)
        {
            Console.WriteLine("[" + text + "]");
            return clicks.Remove(text);
        }

        public static void BeginHorizontal() { }
        public static void EndHorizontal() { }
    }
}
