/*
 * Produces SHA-256 digests as base64 text for Lua.
 */
using System;
using UnityEngine;

namespace Funny.Utility
{
    [SLua.CustomLuaClass]
    public class RequestCode
    {
        private static readonly char[] padding = new char[] { '=' };

        /// <summary>
        /// The digest is taken over sign, key, uid and time concatenated as decimal text, as unpadded
        /// URL-safe base64.
        /// </summary>
        public static string hashCode(string sign, string key, int uid, int time)
        {
            System.Security.Cryptography.SHA256 sha256 = System.Security.Cryptography.SHA256.Create();

            // uid and time become decimal text with no separators; sign "s", key "k", uid 7 and
            // time 100 give "sk7100".
            string netData = sign + key + uid + time;
            byte[] netBytes = System.Text.Encoding.Default.GetBytes(netData);
            byte[] shaVal = sha256.ComputeHash(netBytes);

            // A 32-byte digest is 44 base64 characters ending in one '='. Trimming leaves 43, and
            // '+' and '/' are swapped for the URL-safe '-' and '_'.
            return System.Convert.ToBase64String(shaVal).TrimEnd(padding).Replace('+', '-').Replace('/', '_');
        }
        
        public static string hashCode(string str)
        {
            Debug.Log(str);
            System.Security.Cryptography.SHA256 sha256 = System.Security.Cryptography.SHA256.Create();

            // Encoding.Default decides the bytes, so a side checking the hash must encode
            // non-ASCII text the same way. This overload keeps standard padded base64 and logs its
            // input.
            byte[] strBytes = System.Text.Encoding.Default.GetBytes(str);
            byte[] shaVal = sha256.ComputeHash(strBytes);

            return System.Convert.ToBase64String(shaVal);
        }
    }
}
