using System.IO;
using UnityEngine;

namespace Funny.IO
{
    /// <summary>
    /// File reads for the script loaders. On Android the streaming assets sit inside the package
    /// and are read through WWW.
    /// </summary>
    public class SFFile
    {
        public static bool isAndroid;

        /// <summary>
        /// The file's bytes, or null when it is missing.
        /// </summary>
        public static byte[] ReadBytes(string path)
        {
            if (!File.Exists(path))
            {
                return null;
            }
            return File.ReadAllBytes(path);
        }

        /// <summary>
        /// The text of relativePath under Application.streamingAssetsPath, or null when it is missing.
        /// </summary>
        public static string GetFileContentFromStreamingAssets(string relativePath)
        {
            string path = Application.streamingAssetsPath + "/" + relativePath;
            if (isAndroid)
            {
                WWW www = new WWW(path);
                while (!www.isDone)
                {
                }
                if (!string.IsNullOrEmpty(www.error))
                {
                    return null;
                }
                return www.text;
            }
            if (!File.Exists(path))
            {
                return null;
            }
            return File.ReadAllText(path);
        }
    }
}
