/*
 * Packs a directory into a zip file, and unpacks a zip archive into a directory on a background
 * thread, taking the archive from a file path or from downloaded bytes. Unzip and UnzipByBytes
 * store their inputs in static fields, set over to false and start UnzipOnThread, which reads
 * those fields. Callers poll over, which becomes true when the thread ends, whether or not it
 * succeeded. Because the state is static, a second call made before over is true overwrites the
 * fields the running thread reads.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System.Threading;

using UnityEngine;
using SLua;

namespace Assist
{
    /// <summary>
    /// Marked for SLua so that Lua code can call these members.
    /// </summary>
    [CustomLuaClass]
    public class Compress
    {
        static bool _isZipFile;
        static string _zipPath;
        static byte[] _zipBytes;
        static string _rootName;
        static string _dir;
        static Thread _t;

        public static void Zip(string zipPath, string directory)
        {
            FastZip fastZip = new FastZip();
            fastZip.CreateEmptyDirectories = true;
            // The true argument recurses into subdirectories, and CreateEmptyDirectories keeps
            // empty folders as entries.
            fastZip.CreateZip(zipPath, directory, true, string.Empty);
        }

        /// <summary>
        /// False while an unzip runs, and set to true in UnzipOnThread's finally block.
        /// </summary>
        public static bool over { get; set; }

        public static void Unzip(string zipPath, string dir)
        {
            over = false;
            _isZipFile = true;
            _zipPath = zipPath;
            _dir = dir;
            _t = new Thread(UnzipOnThread);
            _t.Start();
        }
        public static void UnzipByBytes(WWW www, string dir)
        {
            over = false;
            _isZipFile = false;
            // The bytes are taken from the WWW on the calling thread, so the worker only reads
            // _zipBytes.
            _zipBytes = www.bytes;
            _dir = dir;
            _t = new Thread(UnzipOnThread);
            _t.Start();
        }

        static void UnzipOnThread()
        {
            ZipInputStream s = null;
            try
            {
                if (!Directory.Exists(_dir))
                    Directory.CreateDirectory(_dir);

                if (_isZipFile)
                {
                    s = new ZipInputStream(File.OpenRead(_zipPath));
                }
                else
                {
                    s = new ZipInputStream(new MemoryStream(_zipBytes));
                    // Once the stream wraps the array, the field is cleared so that it does not
                    // hold the archive after the run.
                    _zipBytes = null;
                }
                ZipEntry theEntry;
                string path;
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    string directoryName = Path.GetDirectoryName(theEntry.Name);
                    string fileName = Path.GetFileName(theEntry.Name);
                    // An entry "data/x.bin" gives the path _dir + "data/". Because of this plain
                    // concatenation, _dir must already end with a separator.
                    if (directoryName != String.Empty)
                    {
                        directoryName += '/';
                        path = _dir + directoryName;
                        // Entries whose full path resolves outside _dir, such as names containing
                        // "..", are skipped.
                        if (!IsInsideDir(path))
                            continue;
                        // A file sitting where the directory should go is removed first, so that
                        // CreateDirectory can succeed.
                        if (File.Exists(path))
                            File.Delete(path);
                        Directory.CreateDirectory(path);
                    }

                    if (fileName != String.Empty)
                    {
                        path = _dir + directoryName + fileName;
                        if (!IsInsideDir(path))
                            continue;
                        // Likewise, a directory occupying the file's path is deleted with its
                        // contents.
                        if (Directory.Exists(path))
                            Directory.Delete(path, true);
                        // The file is closed even when a read or write fails.
                        using (FileStream streamWriter = File.Create(path))
                        {
                            int size = 1024;
                            byte[] data = new byte[1024];
                            while (true)
                            {
                                // Read returns bytes of the current entry only, and returns 0 at
                                // the end of that entry.
                                size = s.Read(data, 0, data.Length);
                                if (size > 0)
                                    streamWriter.Write(data, 0, size);
                                else
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A corrupt or cut archive, or a failed write, ends the unzip; over is still set.
                Debug.LogError(e);
            }
            finally
            {
                if (s != null)
                {
                    s.Close();
                    s.Dispose();
                }
                _t = null;
                over = true;
            }
        }

        /// <summary>
        /// Resolves both paths to full form and compares them ordinally. A trailing separator is
        /// added to the root so that "/out" does not match "/outer/x". An empty _dir means the
        /// current directory.
        /// </summary>
        static bool IsInsideDir(string path)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(_dir) ? "." : _dir);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()) && !root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.Ordinal);
        }
    }
}
