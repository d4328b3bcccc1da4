using System;
using System.Collections.Generic;
using System.IO;
using SLua;
using UnityEngine;

/// <summary>
/// Starts the game as Unity would, on a Scripts/Main.lua written by the test, and reads back
/// what the script computed.
/// </summary>
static class LuaScene
{
    /// <summary>
    /// A fresh engine and streaming assets folder holding Scripts/Main.lua; MainLua started on it
    /// and one frame run.
    /// </summary>
    public static MainLua Start(string mainLua)
    {
        EngineStandIn.Reset();
        string dir = Path.Combine(Path.GetTempPath(), "lua-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(dir, "Scripts"));
        File.WriteAllText(Path.Combine(dir, "Scripts", "Main.lua"), mainLua);
        Application.streamingAssetsPath = dir;
        MainLua main = new GameObject("MainLua").AddComponent<MainLua>();
        EngineStandIn.Frame();
        return main;
    }

    /// <summary>
    /// Calls the global Lua function of that name in the live state and returns its first result.
    /// </summary>
    public static object Call(string function, params object[] args)
    {
        return LuaState.main.getFunction(function).call(args);
    }

    /// <summary>
    /// The value of a Lua expression (a global, a field) in the live state, read through Lua's own load.
    /// </summary>
    public static object Global(string expr)
    {
        return ((LuaFunction)Call("load", "return " + expr)).call();
    }

    /// <summary>
    /// The messages of that type logged from now on.
    /// </summary>
    public static List<string> Logs(LogType type)
    {
        var logs = new List<string>();
        Application.logMessageReceived += (c, s, t) => { if (t == type) logs.Add(c); };
        return logs;
    }

    /// <summary>
    /// A new GameObject, under parent when one is given.
    /// </summary>
    public static GameObject Go(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }
}
