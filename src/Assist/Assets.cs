/*
 * Detects the running platform, reads two flag files from streaming assets to decide whether Lua
 * scripts are stored encrypted, and installs luaLoader as the SLua script loader. Init must run
 * before any script is loaded, because luaLoader reads the flags it sets. ShowInfo writes status
 * text to a loading label that it looks up once and then caches.
 */
using SLua;
using System;
using System.IO;
using Funny;
using Funny.Algorithm;
using Funny.IO;
using UnityEngine;

namespace Assist
{
    public class Assets
    {
        public static bool isRealDev;
        public static bool isRealIOS;
        public static bool isRealAndroid;
        public static bool isRealMobile;
        public static bool isDev, isIOS, isAndroid, isMobile;
        public static bool encrypted;

        public static string encryptKey = "ENCRYPTION_KEY_PLACEHOLDER";

        public static void Init(MainLua mainLua)
        {
            isRealDev = Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor;
            isRealIOS = Application.platform == RuntimePlatform.IPhonePlayer;
            isRealAndroid = Application.platform == RuntimePlatform.Android;
            isRealMobile = isRealIOS || isRealAndroid;
            // Unlike isRealMobile, this also counts WSAPlayerARM as mobile.
            isMobile = Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WSAPlayerARM;
            isIOS = Application.platform == RuntimePlatform.IPhonePlayer;
            isAndroid = Application.platform == RuntimePlatform.Android;
            SFFile.isAndroid = isRealAndroid;

            var path = "Scripts/Assist/Encrypted.txt";
            var content = SFFile.GetFileContentFromStreamingAssets(path);
            encrypted = content == "1";

            path = "Scripts/Assist/OnlineDebugging.txt";
            content = SFFile.GetFileContentFromStreamingAssets(path);
            // A "1" here overrides Encrypted.txt, so scripts load unencrypted even when that file
            // also says "1".
            if (content == "1")
            {
                encrypted = false;
            }

            LuaState.loaderDelegate = new LuaState.LoaderDelegate(luaLoader);
        }

        static byte[] luaLoader(string path)
        {
            // A module name such as "Game.Main" becomes streamingAssetsPath + "/Game/Main.lua".
            path = Application.streamingAssetsPath + "/" + path.Replace('.', '/') + ".lua";
            if (isAndroid)
            {
                // On Android, streaming assets are read through WWW rather than File, and the
                // empty loop blocks until the request finishes.
                WWW www = new WWW(path);
                while (!www.isDone)
                {
                }
                // Errors are only logged, and whatever bytes arrived are still returned.
                if (www.error != string.Empty && www.error != null)
                    Debug.LogError(path + "\n" + www.error);
                return encrypted ? XXTEA.Decrypt(www.bytes, encryptKey) : www.bytes;
            }
            // A missing file is only logged, and the read below is still attempted.
            if (!File.Exists(path))
            {
                Debug.LogError(path + " not exists.");
            }
            return encrypted ? XXTEA.Decrypt(SFFile.ReadBytes(path), encryptKey) : SFFile.ReadBytes(path);
        }

        static GameObject _loadingInfo = null;
        static UILabel _uiLabel;

        public static void ShowInfo(string text)
        {
            // The lookup runs only on the first call. After that, the label keeps a width of 800
            // and grows in height to fit the text.
            if (_loadingInfo == null)
            {
                _loadingInfo = GameObject.Find("UIRoot/LayerUI/Loading/LoadingInfo");
                _uiLabel = _loadingInfo.GetComponent<UILabel>();
                _uiLabel.width = 800;
                _uiLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
            }

            _uiLabel.text = text;
        }
    }
}
