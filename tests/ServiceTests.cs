using System;
using System.Collections.Generic;
using System.Reflection;
using com.renneVo;
using com.renneVo.googlePlay;
using Facebook.Unity;
using Funny.Notification;
using Funny.PaymentPlatform;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class ServiceTests
{
    static string S(string fn, params object[] args) { return (string)LuaScene.Call(fn, args); }

    // The first call finds and sizes the label, the second only sets its text.
    [Fact]
    public void ShowInfo_SetsTheLoadingLabel_ThenReusesIt()
    {
        EngineStandIn.Reset();
        Transform parent = null;
        // Builds the UIRoot/LayerUI/Loading/LoadingInfo chain one level at a time, each new object
        // under the previous one.
        foreach (string name in "UIRoot/LayerUI/Loading/LoadingInfo".Split('/'))
        {
            var go = new GameObject(name);
            go.transform.parent = parent;
            parent = go.transform;
        }
        var label = parent.gameObject.AddComponent<UILabel>();
        Assist.Assets.ShowInfo("Loading 1/2");
        // The first call sets width 800, height resizing to fit, and the text.
        Assert.Equal(new object[] { 800, UILabel.Overflow.ResizeHeight, "Loading 1/2" }, new object[] { label.width, label.overflowMethod, label.text });
        label.width = 300;
        Assist.Assets.ShowInfo("Loading 2/2");
        Assert.Equal("Loading 2/2", label.text);
        // The second call only sets the text, so the width changed in between stays 300: the label
        // is remembered, not found and sized again.
        Assert.Equal(300, label.width);
    }

    // Each Log call from Lua reaches BuglyAgent unchanged.
    [Fact]
    public void Log_FromLua_HandsEverySettingToBugly()
    {
        // Both flags start false, so true values afterwards show that Lua's calls set them.
        BuglyAgent.AutoQuitApplication = BuglyAgent.ExceptionHandlerEnabled = false;
        LuaScene.Start("function init() local g = Funny.Log.Log() g:InitWithAppId('app-9') g:ConfigDefault('google', '1.2.3', 'u7', 5) g:ConfigAutoQuitApplication(true) g:EnableExceptionHandler() end");
        // The integer delay crosses from Lua as long.
        Assert.Equal(new object[] { "app-9", "google", "1.2.3", "u7", 5L, true, true },
            new object[] { BuglyAgent.AppId, BuglyAgent.Channel, BuglyAgent.Version, BuglyAgent.User, BuglyAgent.Delay, BuglyAgent.AutoQuitApplication, BuglyAgent.ExceptionHandlerEnabled });
    }

    // Both forms pack flags as 0/1 and colour as 0xRRGGBB; cancel one, cancel all.
    [Fact]
    public void Notifications_ScheduleWithPackedValues_CancelOne_CancelAll()
    {
        EngineStandIn.Reset();
        SFNotificationManager.CancelAll();
        // Full form: explicit id 7, a 60000 ms delay, sound on, vibrate off, lights on, and a big
        // icon name.
        NotificationManager.SendNotification(7, 60000L, "Energy", "Full", new Color32(255, 128, 0, 255), true, false, true, "big");
        // The short form generates and returns the id and takes defaults for the rest.
        int id = NotificationManager.SendNotification(1000L, "Gift", "Open", new Color32(1, 2, 3, 255));
        var a = SFNotificationManager.Scheduled.Find(n => n.Id == 7);
        var b = SFNotificationManager.Scheduled.Find(n => n.Id == id);
        // Flags arrive as 1/0; Message2 repeats the message; colour (255, 128, 0) packs to
        // 0xFF8000 with alpha dropped; small icon and bundle identifier are fixed.
        Assert.Equal(new object[] { 60000L, "Energy", "Full", "Full", 1, 0, 1, "big", "notify_icon_small", 0xFF8000, "com.renneVo" },
            new object[] { a.DelayMs, a.Title, a.Message, a.Message2, a.Sound, a.Vibrate, a.Lights, a.BigIcon, a.SmallIcon, a.Color, a.BundleIdentifier });
        // Short-form defaults: sound, vibrate and lights on, no big icon; (1, 2, 3) packs to
        // 0x010203.
        Assert.Equal(new object[] { 1000L, 1, 1, 1, "", 0x010203 }, new object[] { b.DelayMs, b.Sound, b.Vibrate, b.Lights, b.BigIcon, b.Color });
        NotificationManager.CancelNotification(7);
        // Cancelling id 7 leaves only the short form's entry.
        Assert.Equal(id, Assert.Single(SFNotificationManager.Scheduled).Id);
        NotificationManager.SendNotification(8, 5L, "x", "y", new Color32());
        // CancelAll also removes the notification scheduled just before it.
        NotificationManager.CancelAll();
        Assert.Empty(SFNotificationManager.Scheduled);
    }

    /// <summary>
    /// init registers a Lua callback per outcome that appends "name:argument" to got; fbcall
    /// invokes an instance method, ev a static FacebookLogEvent function, and events returns what
    /// arrived and clears it.
    /// </summary>
    const string FacebookLua = @"
got = {}
function init()
  fb = Funny.Passport.Facebook()
  for _, k in ipairs({'onInitSuccess', 'onLoginSuccess', 'onLoginFail', 'onCancell', 'onFriendsSuccess'}) do
    fb[k] = function(s) got[#got + 1] = k .. ':' .. s end
  end
end
function fbcall(m, ...) return fb[m](fb, ...) end
function ev(m, ...) return Funny.Passport.FacebookLogEvent[m](...) end
function events() local s = table.concat(got, '|') got = {} return s end";

    // Lua callbacks see init, login outcomes, tokens, friends and log out.
    [Fact]
    public void Facebook_FromLua_InitLoginTokensFriendsLogOut()
    {
        FB.ResetForTest();
        LuaScene.Start(FacebookLua);
        var logs = LuaScene.Logs(LogType.Log);
        LuaScene.Call("fbcall", "Login");
        // Login before Init fails through onLoginFail rather than throwing.
        Assert.Equal("onLoginFail:Error Response:\nFB.Init has not been called", S("events"));
        LuaScene.Call("fbcall", "Init");
        LuaScene.Call("fbcall", "Init");
        Assert.Equal("onInitSuccess:初始化回调 IsLoggedIn='False' IsInitialized='True'|onInitSuccess:初始化回调 IsLoggedIn='False' IsInitialized='True'", S("events"));
        Assert.Single(logs, "FB.Init done (stand-in)");
        Assert.Equal(new[] { "ActivateApp", "ActivateApp" }, FB.AppEvents);

        LuaScene.Call("fbcall", "Login");
        Assert.Equal("onCancell:FB取消登录 Response:\n{\"cancelled\":true}", S("events"));
        Assert.Equal("", S("fbcall", "TokenJson") + S("fbcall", "TokenString") + S("fbcall", "UserId"));
        Assert.Equal(0L, LuaScene.Call("fbcall", "TokenExpirationTime"));

        FB.SignInForTest("42", "tok", new DateTime(2030, 1, 1), "7", "9");
        LuaScene.Call("fbcall", "Login");
        // The expiration appears as whole seconds since the Unix epoch.
        string json = "{\"user_id\":\"42\",\"access_token\":\"tok\",\"expiration_timestamp\":1893456000}";
        Assert.Equal("onLoginSuccess:" + json, S("events"));
        Assert.Equal(new object[] { true, json, "tok", "42", 1893456000L },
            new object[] { LuaScene.Call("fbcall", "IsLoggedIn"), S("fbcall", "TokenJson"), S("fbcall", "TokenString"), S("fbcall", "UserId"), LuaScene.Call("fbcall", "TokenExpirationTime") });

        LuaScene.Call("fbcall", "GetFriends", "99");
        LuaScene.Call("fbcall", "GetFriends", "42");
        Assert.Equal("onFriendsSuccess:{\"data\":[{\"id\":\"7\"},{\"id\":\"9\"}],\"summary\":{\"total_count\":2}}", S("events"));
        // An unknown user id gives no callback, only a log line; the query for 42 returns both
        // friends with their count.
        Assert.Contains("unknown user 99", logs);

        LuaScene.Call("fbcall", "LogOut");
        LuaScene.Call("fbcall", "GetFriends", "42");
        // After LogOut, GetFriends calls back nothing and the user id is empty.
        Assert.Equal(new object[] { false, "", "" }, new object[] { LuaScene.Call("fbcall", "IsLoggedIn"), S("fbcall", "UserId"), S("events") });
    }

    // Events before init are dropped; value 0 sends none; Init again activates at once.
    [Fact]
    public void FacebookLogEvent_FromLua_DropsEventsUntilInit()
    {
        FB.ResetForTest();
        LuaScene.Start(FacebookLua);
        LuaScene.Call("ev", "LogAppEvent", "level", 3.5);
        // Before Init the event is dropped, not queued.
        Assert.Empty(FB.AppEvents);
        LuaScene.Call("ev", "Init");
        LuaScene.Call("ev", "LogAppEvent", "level", 0);
        LuaScene.Call("ev", "LogAppEvent", "buy", 2.5);
        LuaScene.Call("ev", "Init");
        // Value 0 sends the bare name, a non-zero value appends "=value", and each Init sends
        // ActivateApp again.
        Assert.Equal(new[] { "ActivateApp", "level", "buy=2.5", "ActivateApp" }, FB.AppEvents);
    }

    // One instance; results wait until update hands them to Lua; store calls reach the stand-in.
    [Fact]
    public void GooglePay_FromLua_OneInstance_ResultsHandedOnInUpdate_StoreCalls()
    {
        // Clears GooglePay's private static instance so Init builds a new one with this test's
        // key.
        typeof(GooglePay).GetField("pay", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        SFGooglePlay.Calls.Clear();
        LuaScene.Start(@"got = {}
function init() pay = Funny.PaymentPlatform.GooglePay.Init('key-1') pay.onResultsHandle = function(s) got[#got + 1] = s end end
function update() pay:update() end
function same() return Funny.PaymentPlatform.GooglePay.Init('key-2') == pay end
function call(m, ...) return pay[m](pay, ...) end
function results() local s = table.concat(got, '|') got = {} return s end");
        // A second Init returns the same instance and keeps the first key.
        Assert.Equal(true, LuaScene.Call("same"));
        Assert.Equal("key-1", SFGooglePlay.PublicKey);
        // The Init result is already there after the one frame LuaScene.Start runs.
        Assert.Equal("{\"method\":\"Init\",\"result\":\"done\",\"message\":\"no store app installed\"}", S("results"));

        LuaScene.Call("call", "Buy", "gem_100", "order-1");
        // Buy's result is not handed on during the call itself.
        Assert.Equal("", S("results"));
        EngineStandIn.Frame();
        // It arrives after one more frame, when update passes it to onResultsHandle.
        Assert.Equal("{\"method\":\"Buy\",\"result\":\"unpaid\",\"productId\":\"gem_100\",\"message\":\"not purchased\"}", S("results"));

        Assert.Equal("", S("call", "GetProductData", "gem_100"));
        Assert.Equal(false, LuaScene.Call("call", "isStart"));
        Assert.Equal(false, LuaScene.Call("call", "IsHaveGooglePlay", "com.android.vending"));
        foreach (object[] c in new[] { new object[] { "StartPay" }, new object[] { "QueryByProductIdList", "a,b" }, new object[] { "Consumption", "inapp", "gem_100" },
            new object[] { "EnableLog", true }, new object[] { "EnableLog", false }, new object[] { "InstallationGooglePay", "com.android.vending" } })
            LuaScene.Call("call", c);
        Assert.Equal(new[] { "Init()", "Buy(gem_100, order-1)", "GetProductData(gem_100)", "isStart()", "IsHaveGooglePlay(com.android.vending)", "Start()",
            "QueryByProductIdList(a,b)", "Consumption(inapp, gem_100)", "EnableLog(true)", "EnableLog(false)", "InstallationGooglePay(com.android.vending)" }, SFGooglePlay.Calls);
    }

    // Desktop answers a fixed zone and opens nothing; Android asks the Java side.
    [Fact]
    public void Helper_FromLua_DesktopAndMobile()
    {
        LuaScene.Start("function init() end\nfunction trans(n) return Helper.createTransArray(n) end\nfunction zone() return Helper.GetTimeZone() end\nfunction store() Helper.OpenStore() end");
        // createTransArray(n) returns a Transform array of length n.
        Assert.Equal(3, ((Transform[])LuaScene.Call("trans", 3)).Length);
        int opened = RenneVoHelper.MarketRequests;
        // Off Android the zone is a fixed name and OpenStore sends no market request.
        Assert.Equal("Asia/Shanghai", S("zone"));
        LuaScene.Call("store");
        Assert.Equal(opened, RenneVoHelper.MarketRequests);
        Application.platform = RuntimePlatform.Android;
        // On Android the zone is the local system's id and OpenStore sends one request.
        Assert.Equal(TimeZoneInfo.Local.Id, S("zone"));
        LuaScene.Call("store");
        Assert.Equal(opened + 1, RenneVoHelper.MarketRequests);
    }

    // Record, stop, samples to bytes and back into a clip that plays and stops.
    [Fact]
    public void MicroPhoneInput_RecordsToBytesAndPlaysThemBack()
    {
        EngineStandIn.Reset();
        var warnings = LuaScene.Logs(LogType.Warning);
        var mic = new MicroPhoneInput { recordTime = 1 };
        mic.Init();
        Assert.True(mic.existDevice);
        mic.StartRecord();
        Assert.True(mic.isRecording && Microphone.IsRecording(null));
        mic.StopRecord();
        Assert.False(mic.isRecording || Microphone.IsRecording(null));
        // 44100 float samples at 4 bytes each give 176400 bytes.
        byte[] bytes = mic.GetClipData(44100);
        Assert.Equal(176400, bytes.Length);
        var samples = new float[44100];
        mic.clip.GetData(samples, 0);
        // Sample 10 sits at byte 10 × 4 = 40.
        Assert.Equal(samples[10], BitConverter.ToSingle(bytes, 40));

        var player = new MicroPhoneInput { audio = new GameObject("voice").AddComponent<AudioSource>() };
        // Play builds a clip from the bytes, bytes.Length / 4 = 44100 samples, sets it on the
        // source and starts it.
        player.Play(bytes);
        Assert.Same(player.clip, player.audio.clip);
        Assert.Equal(bytes.Length / 4, player.clip.samples);
        // Reading the new clip back gives the same bytes, so the conversion round-trips.
        Assert.Equal(bytes, player.GetClipData(44100));
        Assert.True(player.audio.isPlaying);
        player.StopPlay();
        Assert.False(player.audio.isPlaying);
        // A normal record and playback logs no warning.
        Assert.Empty(warnings);
    }

    // Without a device nothing records; a missing clip, data or source only warns.
    [Fact]
    public void MicroPhoneInput_NoDeviceClipOrSource_DoesNothingButWarn()
    {
        EngineStandIn.Reset();
        var warnings = LuaScene.Logs(LogType.Warning);
        Microphone.pluggedIn = false;
        var mic = new MicroPhoneInput();
        mic.Init();
        mic.StartRecord();
        mic.StopRecord();
        Assert.False(mic.isRecording);
        // With nothing recorded there is no clip, so GetClipData returns null.
        Assert.Null(mic.GetClipData(10));
        // An empty byte array counts as no clip data.
        mic.SetClipData(new byte[0]);
        mic.Play();
        mic.StopPlay();
        mic.audio = new GameObject("a").AddComponent<AudioSource>();
        mic.Play();
        Assert.Null(mic.audio.clip);
        // Warnings arrive in call order; the last Play has a source but no clip, so it only warns
        // and the source's clip stays null.
        Assert.Equal(new[] { "no mic device", " clip is null", "clipdata is null", "audio is null", "audio is null", "clip is null" }, warnings);
    }
}
