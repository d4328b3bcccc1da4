using System;
using System.Collections.Generic;
using System.IO;
using SLua;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class StartTests
{
    // The example program run from the project root on the shipped StreamingAssets.
    static void Example(string scene, int frames)
    {
        string cwd = Directory.GetCurrentDirectory();
        // The example runs from the parent of streamingAssetsPath. The old directory comes back in
        // finally, even when Main returns non-zero and the assertion throws.
        Directory.SetCurrentDirectory(Path.GetDirectoryName(Application.streamingAssetsPath));
        try { Assert.Equal(0, Program.Main(new[] { scene, frames.ToString() })); }
        finally { Directory.SetCurrentDirectory(cwd); }
    }

    // Lua init gets the MainLua and flags, update runs each frame, logs reach Lua, TapDB hears of pause/quit on mobile only, destroy calls closeSocket.
    [Fact]
    public void Game_StartsFromTheExample()
    {
        EngineStandIn.Reset();
        Example("MainLua", 3);
        var main = Assert.IsType<MainLua>(LuaScene.Global("Main.main"));
        // Three example frames leave frames at 3, and the flags arrive unencrypted with the shared
        // key. Lua numbers read back as long.
        Assert.Equal(new object[] { false, Assist.Assets.encryptKey, 3L }, new[] { LuaScene.Global("Main.encrypted"), LuaScene.Global("Main.encryptKey"), LuaScene.Global("frames") });
        EngineStandIn.Frame();
        Assert.Equal(4L, LuaScene.Global("frames"));

        Debug.LogWarning("low memory");
        Assert.Equal(new object[] { "low memory", (long)LogType.Warning }, new[] { LuaScene.Global("lastLog.message"), LuaScene.Global("lastLog.type") });

        // On the default platform, pause and quit leave the counters unchanged. On Android,
        // pause(true) and quit each add a stop and pause(false) adds a resume, giving +2 and +1
        // against these baselines.
        int stop = TapDB.StopCount, resume = TapDB.ResumeCount;
        EngineStandIn.Pause(true);
        EngineStandIn.Quit();
        Assert.Equal(new[] { stop, resume }, new[] { TapDB.StopCount, TapDB.ResumeCount });
        Application.platform = RuntimePlatform.Android;
        EngineStandIn.Pause(true);
        EngineStandIn.Pause(false);
        EngineStandIn.Quit();
        Assert.Equal(new[] { stop + 2, resume + 1 }, new[] { TapDB.StopCount, TapDB.ResumeCount });

        var output = new StringWriter();
        TextWriter console = Console.Out;
        // Console output is captured so the closeSocket text printed during destroy can be
        // checked. The destroy is processed on the next Frame, so that call must stay inside the
        // try.
        Console.SetOut(output);
        try
        {
            UnityEngine.Object.Destroy(main.gameObject);
            EngineStandIn.Frame();
        }
        finally { Console.SetOut(console); }
        Assert.Contains("closeSocket", output.ToString());
    }

    /// <summary>
    /// Filled with error logs by LuaScene.Logs for the current StartWithFlags run.
    /// </summary>
    static List<string> errors;

    static object StartWithFlags(string encrypted, string debugging)
    {
        EngineStandIn.Reset();
        errors = LuaScene.Logs(LogType.Error);
        // Each call gets its own temp folder so flag files never carry over. The stub Main.lua
        // copies init's second argument to enc, which stays null when init never ran.
        string dir = Path.Combine(Path.GetTempPath(), "flags-" + Guid.NewGuid().ToString("N"));
        string assist = Path.Combine(dir, "Scripts", "Assist");
        Directory.CreateDirectory(assist);
        File.WriteAllText(Path.Combine(dir, "Scripts", "Main.lua"), "function init(m, e) enc = e end");
        File.WriteAllText(Path.Combine(assist, "Encrypted.txt"), encrypted);
        if (debugging != null) File.WriteAllText(Path.Combine(assist, "OnlineDebugging.txt"), debugging);
        Application.streamingAssetsPath = dir;
        new GameObject("MainLua").AddComponent<MainLua>();
        EngineStandIn.Frame();
        return LuaScene.Global("enc");
    }

    // Encrypted.txt "1" sends scripts to XXTEA, which refuses, and the program logs why.
    [Fact]
    public void EncryptedScripts_AreRefusedAndTheErrorLogged()
    {
        Assert.Null(StartWithFlags("1", null));
        Assert.True(Assist.Assets.encrypted);
        Assert.Contains(errors, e => e.Contains("XXTEA: encrypted scripts are not decoded"));
    }

    // OnlineDebugging.txt "1" overrides Encrypted.txt; only the exact "1" counts.
    [Fact]
    public void ScriptFlags_DebuggingTurnsItOff_TrailingNewlineIsNotOn()
    {
        // "1" with debugging "1" gives false. "1\n" is not exactly "1", so it gives false.
        // Debugging "1\n" leaves encryption on, so the scripts are refused and enc is null.
        Assert.Equal(false, StartWithFlags("1", "1"));
        Assert.Equal(false, StartWithFlags("1\n", null));
        Assert.Null(StartWithFlags("1", "1\n"));
    }

    // MainTest calls the native TestBundle, then loads Scripts.Main and updates it each frame.
    [Fact]
    public void MainTest_CallsTestBundleThenRunsMain()
    {
        EngineStandIn.Reset();
        var logs = LuaScene.Logs(LogType.Log);
        Example("MainTest", 3);
        // TestBundle's two logs come first, before anything Main writes.
        Assert.Equal(new[] { "10", "100" }, logs.GetRange(0, 2));
        Assert.Equal(3L, LuaScene.Global("frames"));
        // Main stays nil because MainTest does not go through the path that sets it.
        Assert.Null(LuaScene.Global("Main"));
    }

    // The role editor loads RoleEditor.lua, hands itself to init and updates it each frame.
    [Fact]
    public void RoleEditor_InitsWithItselfAndUpdates()
    {
        EngineStandIn.Reset();
        Example("Funny.Editors.RoleEditor", 3);
        Assert.IsType<Funny.Editors.RoleEditor>(LuaScene.Global("RoleEditor.editor"));
        Assert.Equal(3L, LuaScene.Global("frames"));
    }
}
