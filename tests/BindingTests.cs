/*
 * Runs one Lua script through LuaScene and checks from C# that it reaches the bound classes. The
 * script's init calls the hash, random generator, word filter, log, Facebook event, payment,
 * helper, microphone, network and compression bindings. Each answer is stored in a Lua global,
 * which the test reads back with G; Lua integers come back as long. The test then has the script
 * restart the main object, and steps frames through EngineStandIn until the old Lua state is gone
 * and a fresh one is running update.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Facebook.Unity;
using Funny.Utility;
using MersenneTwister;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class BindingTests
{
    /// <summary>
    /// pcall turns the two wrong calls into false plus a message, so init goes on past them. update
    /// copies Assist.Compress.over into a global every frame so that C# can poll the unzip.
    /// </summary>
    const string Script = @"
frames = 0
function init(main)
  M = main
  main:GC()
  local RC = Funny.Utility.RequestCode
  ok1, e1 = pcall(RC.hashCode, {})
  ok2, e2 = pcall(Helper.createTransArray, 'x')
  h4, h1 = RC.hashCode('sig', 'key', 42, 1700000002), RC.hashCode('sigkey421700000002')
  local mt = MersenneTwister.MT19937()
  mt:Seed(5489); byValue = mt:UInt64()
  mt:Seed({0x12345, 0x23456, 0x34567, 0x45678}); byArray = mt:UInt64()
  local sw = Funny.SensitiveWord.SensitiveWord()
  sw:setWorlds('bad,evil')
  words = sw:find('so bad') .. '|' .. sw:replace('bad evil') .. '|' .. tostring(sw:exist('good'))
  local log = Funny.Log.Log()
  log:InitWithAppId('lua-app'); log:ConfigDefault('ch', '1.0', 'u', 5)
  Funny.Passport.FacebookLogEvent.Init(); Funny.Passport.FacebookLogEvent.LogAppEvent('lua', 2)
  local pay = Funny.PaymentPlatform.GooglePay.Init('key')
  pay.onResultsHandle = function(m) payMsg = m end
  pay:Buy('gem', 'p'); pay:update()
  zone = Helper.GetTimeZone() .. #Helper.createTransArray(3)
  local mic = MicroPhoneInput(); mic:Init(); mic:StartRecord()
  micBytes = #mic:GetClipData(8)
  local net = Network.Network()
  status = net.Status .. Network.NetworkStatus.Connected .. type(Network.VirtualConn)
  net:Close(function() closed = true end)
  Assist.Compress.Zip(TMP .. '/z.zip', TMP .. '/in')
  Assist.Compress.Unzip(TMP .. '/z.zip', TMP .. '/out/')
  print('bindings:', e1, e2, h4, h1, byValue, byArray, words, payMsg, zone, micBytes, status, closed)
end
function update() frames = frames + 1; over = Assist.Compress.over end
function set(k, v) _G[k] = v end
function restart() M:Restart() end
";

    /// <summary>
    /// Reads a global of the running Lua state; a number comes back as long and an unset global as
    /// null.
    /// </summary>
    static object G(string k) { return LuaScene.Global(k); }

    static void WaitOver()
    {
        // Each round sleeps 10 ms and steps one frame so that Lua's update refreshes over. After
        // at most 500 rounds, about five seconds plus frame time, the assertion fails instead of
        // the test hanging.
        for (int i = 0; i < 500 && !true.Equals(G("over")); i++) { Thread.Sleep(10); EngineStandIn.Frame(); }
        Assert.Equal(true, G("over"));
    }

    // Main.lua reaches every other class marked CustomLuaClass from init; a wrong argument is a Lua error pcall catches; Restart from Lua.
    [Fact]
    public void LuaScriptReachesEveryBoundClass_RestartsLater_WrongArgumentIsALuaError()
    {
        // A fresh temporary folder holding in/d/f.txt gives the script's Zip something to pack.
        // Its path reaches Lua as the global TMP, a long-bracket string put in front of the
        // script.
        string tmp = Path.Combine(Path.GetTempPath(), "bind-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(tmp, "in", "d"));
        File.WriteAllText(Path.Combine(tmp, "in", "d", "f.txt"), "zipped from lua");
        try
        {
            LuaScene.Start("TMP = [[" + tmp + "]]" + Script);
            Assert.Equal(false, G("ok1"));
            Assert.Equal("No matched override function to call", G("e1"));
            Assert.Equal(false, G("ok2"));
            Assert.Equal("bad argument #1: Int32 expected, got string", G("e2"));
            Assert.Equal(RequestCode.hashCode("sig", "key", 42, 1700000002), G("h4"));
            Assert.Equal(RequestCode.hashCode("sigkey421700000002"), G("h1"));
            var mt = new MT19937();
            mt.Seed(5489UL);
            // The Lua number is a signed long, so the test turns it back into the unsigned draw
            // with an unchecked cast. The first draw after Seed(5489) is larger than
            // long.MaxValue.
            Assert.Equal(mt.UInt64(), unchecked((ulong)(long)G("byValue")));
            // 7266447313870364031 is the first output after the same array seed that
            // AlgorithmTests checks.
            Assert.Equal(7266447313870364031L, G("byArray"));
            // find gives bad, replace masks bad and evil with three and four stars, and exist on
            // good is false.
            Assert.Equal("bad|*** ****|false", G("words"));
            Assert.Equal("lua-app", BuglyAgent.AppId);
            Assert.Equal(5L, BuglyAgent.Delay);
            Assert.Equal("lua=2", FB.AppEvents.Last());
            Assert.Contains("\"Buy\",\"result\":\"unpaid\"", (string)G("payMsg"));
            Assert.Equal("Asia/Shanghai3", G("zone"));
            Assert.Equal(32L, G("micBytes"));
            // The expected string is made of net.Status, the Connected value and the Lua type name
            // of VirtualConn, joined together.
            Assert.Equal("01table", G("status"));
            Assert.Equal(true, G("closed"));
            WaitOver();
            Assert.Equal("zipped from lua", File.ReadAllText(Path.Combine(tmp, "out", "d", "f.txt")));

            // Restart from Lua: the old state lives one more second (50 frames), then a fresh one runs update.
            LuaScene.Call("set", "marked", true);
            LuaScene.Call("restart");
            EngineStandIn.Run(50);
            Assert.Equal(true, G("marked"));
            // The 51st frame makes the switch: marked is gone, and frames reads 0 in the new
            // state.
            EngineStandIn.Frame();
            Assert.Null(G("marked"));
            Assert.Equal(0L, G("frames"));
            // WaitOver steps frames until the new state's update has copied over, so by then
            // frames must have grown.
            WaitOver();
            Assert.True((long)G("frames") > 0);
        }
        finally
        {
            // Removes the temporary tree even when an assertion has failed.
            Directory.Delete(tmp, true);
        }
    }
}
