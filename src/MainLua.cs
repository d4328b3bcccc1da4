/*
 * Unity entry component that boots the Lua game and relays engine events into it. Start registers
 * the log hook and then starts a LuaSvr. Once the LuaSvr is ready, Scripts.Main runs, its global
 * init, update, logMessageReceived and closeSocket functions are cached, and init is called.
 * Update, the log hook and OnDestroy call the cached functions only while they are set, so nothing
 * reaches Lua before startup completes. Restart tears the Lua state down and builds it again after
 * one second.
 */
using System;
using UnityEngine;
using SLua;


[SLua.CustomLuaClass]
public class MainLua : MonoBehaviour
{
    private LuaSvr _ls;
    private LuaFunction _init, _update, _logMessageReceived, _closeSocket;

    public MainLua()
    {
	}

    void Start () {
		Init();
        StartLua();
    }

    void Init()
    {
        // Assets are initialized first because init later receives Assist.Assets.encrypted and
        // encryptKey.
        Assist.Assets.Init(this);
        Application.logMessageReceived += logCallback;
    }

    /// <summary>
    /// Forwards every Unity log message, including those Lua itself triggers, once
    /// logMessageReceived is cached.
    /// </summary>
    void logCallback(string logString, string stackTrace, LogType type)
    {
        if(_logMessageReceived != null)
        {
            _logMessageReceived.call(logString, stackTrace, type);
        }
    }

    void StartLua()
    {
        _ls = new LuaSvr();
        _ls.init(null, () =>
        {
            _ls.start("Scripts.Main");
            _init = _ls.luaState.getFunction("init");
            _update = _ls.luaState.getFunction("update");
            _logMessageReceived = _ls.luaState.getFunction("logMessageReceived");
            _closeSocket = _ls.luaState.getFunction("closeSocket");
            _init.call(this, Assist.Assets.encrypted, Assist.Assets.encryptKey);
        });
    }
	
	// Update is called once per frame
	void Update () {
		if(_update != null)
        {
            _update.call();
        }
    }

    public void Restart() {
        // Invoke finds DoRestart by its name string, so the two must stay in step.
        Invoke("DoRestart", 1f);
    }

    void DoRestart() {
        DisposeLua();
        StartLua();
    }

    private void OnApplicationPause(bool pauseStatus)
    {
		if(Application.isMobilePlatform)
        {
			if(pauseStatus)
            {
               // Mobile pauses report stop and resume to TapDB, and quitting also reports stop.
               TapDB.onStop();
            }else
            {
                TapDB.onResume();
            }
        }
    }

    private void OnApplicationQuit()
    {
        if(Application.isMobilePlatform)
        {
            TapDB.onStop();
        }
    }

    private void OnDestroy()
    {
        Application.logMessageReceived -= logCallback;
        if(_closeSocket != null)
        {
            _closeSocket.call();
        }
    }

    private void DisposeLua()
    {
        // The proxy object is found by name and destroyed immediately, not at frame end, before a
        // new LuaSvr is built.
        GameObject go = GameObject.Find("LuaSvrProxy");
        if(go != null) {
            DestroyImmediate(go);
        }

        if(_ls != null) {
            // Update, the log hook and closeSocket are cleared before the state is disposed, so
            // none calls into a dead state.
            _update = null;
            _logMessageReceived = null;
            _closeSocket = null;
            _ls.luaState.Dispose(true);
            _ls = null;
        }
    }

    public void GC()
    {
        System.GC.Collect();
    }
}
