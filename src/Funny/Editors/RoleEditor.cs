/*
 * Starts a Lua VM on Start, runs the role editor script, then calls its update function every
 * frame. Scripts load through luaLoader, which maps dotted module names to .lua files under
 * streaming assets.
 */
using SLua;
using UnityEngine;


namespace Funny.Editors
{
    /// <summary>
    /// Role editor: runs the RoleEditor Lua script and updates it every frame.
    /// </summary>
    public class RoleEditor : MonoBehaviour
    {
        private LuaSvr _ls; // Lua虚拟机
        private LuaFunction _init;
        private LuaFunction _update;
        private LuaFunction _showError; // 全局错误函数
        private LuaFunction _closeSocket;
        private bool _isAndroid = Application.platform == RuntimePlatform.Android; // platform

        //********************************MonoBehaviour***********************************//

        private void Start()
        {
            // Set before the VM is created so that start and any require inside the script resolve
            // through luaLoader.
            LuaState.loaderDelegate = luaLoader; // 加载Lua文件

            _ls = new LuaSvr();
            _ls.init(null, () =>
            {
                _ls.start("Scripts.Editors.RoleEditor.RoleEditor");

                _init = _ls.luaState.getFunction("init");
                _update = _ls.luaState.getFunction("update");

                _init.call(this);
            }, LuaSvrFlag.LSF_BASIC);
        }

        private byte[] luaLoader(string path)
        {
            // Example: Scripts.Editors.RoleEditor.RoleEditor becomes
            // <streamingAssetsPath>/Scripts/Editors/RoleEditor/RoleEditor.lua.
            path = Application.streamingAssetsPath + "/" + path.Replace('.', '/') + ".lua";

            // 解决Android加载Lua文件问题
            if (_isAndroid)
            {
                // On Android the streaming assets path is inside the APK, so the file is read
                // through WWW and not as a plain file.
                WWW www = new WWW(path);

                while (!www.isDone){}

                return www.bytes;
            }

            // 加载PC Debgu下的Lua文件
            return Funny.IO.SFFile.ReadBytes(path);
        }

        private void Update()
        {
            // _update stays null until the init callback has run, so earlier frames do nothing.
            if (null != _update) _update.call();
        }

        //********************************************************************************

    }
}
