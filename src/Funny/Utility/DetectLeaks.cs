/*
 * Builds a text report of how many loaded UnityEngine objects exist for each runtime type name.
 * Resources.FindObjectsOfTypeAll also counts assets and inactive objects.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Funny.Utility
{
    public class DetectLeaks
    {
        public static string GetTrace()
        {
            Dictionary<string, int> dict = new Dictionary<string, int>();
            Object[] objects = Resources.FindObjectsOfTypeAll(typeof(Object));

            for (int i = 0; i < objects.Length; ++i)
            {
                string typeName = objects[i].GetType().Name;
                if (!dict.ContainsKey(typeName)) dict[typeName] = 0;
                dict[typeName]++;
            }

            List<string> lines = new List<string>();

            foreach (KeyValuePair<string, int> pair in dict)
            {
                lines.Add(FixedWidth(pair.Key, 30) + " : " + pair.Value);
            }
            // Sorting whole lines orders them by padded type name, not by count. Names of 30
            // characters or more are left unpadded.
            lines.Sort();
            return string.Join("\n", lines.ToArray());
        }

        static string FixedWidth(string str, int width)
        {
            int len = str.Length;
            if (len < width)
            {
                return str + new string(' ', width - len);
            }
            return str;
        }
    }
}
