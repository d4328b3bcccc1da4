// Stand-in for UnityEngine.WWW (the engine's downloader) on local files only: a path or a file:// URL is read
// at once, so isDone is true as soon as it is made. Other URLs give an error.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class WWW
    {
        public WWW(string url)
        {
            this.url = url;
            bytes = new byte[0];
            bool file = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase);
            if (!file && url.Contains("://"))
            {
                error = "the stand-in WWW reads local files only: " + url;
                return;
            }
            try { bytes = File.ReadAllBytes(file ? Uri.UnescapeDataString(url.Substring(7)) : url); }
            catch (Exception e) { error = e.Message; }
        }

        public string url { get; private set; }
        public byte[] bytes { get; private set; }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public bool isDone { get { return true; } }
        public string error { get; private set; } // null on success
    }
}
