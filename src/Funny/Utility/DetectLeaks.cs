using System.Collections.Generic;
using UnityEngine;

namespace Funny.Utility
{
    /// <summary>
    /// Memory diagnostic: counts every loaded Unity object by type name.
    /// </summary>
    public class DetectLeaks
    {
        public static string GetTrace()
        {
            Dictionary<string, int> dict = new Dictionary<string, int>();
            Object[] lst = Resources.FindObjectsOfTypeAll(typeof(Object));

            for (int i = 0; i < lst.Length; ++i)
            {
                string str = lst[i].GetType().Name;
                if (!dict.ContainsKey(str)) dict[str] = 0;
                dict[str]++;
            }

            List<string> ls = new List<string>();

            foreach (KeyValuePair<string, int> kp in dict)
            {
                // Pads names to 30 characters so the counts line up, e.g. "Texture2D" gets 21
                // spaces. The sort then orders the lines by type name.
                ls.Add(FixedWidth(kp.Key, 30) + " : " + kp.Value);
            }
            ls.Sort();
            return string.Join("\n", ls.ToArray());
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
