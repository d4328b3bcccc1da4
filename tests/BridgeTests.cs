/*
 * Tests the Lua bridge for the avatar and utility classes. Each test starts the same script
 * through LuaScene and builds game objects with LuaScene.Go. It then calls a Lua function by name
 * with LuaScene.Call and checks both the returned value and the C# objects. The tests cover field
 * access on Role, Pendant's properties and methods, handler lists on GoEventListener, the error
 * messages for a wrong value, self or member, and Proto layouts given as Lua tables. Frames are
 * stepped with EngineStandIn.Frame, which runs the components' update handlers.
 */
using System.IO;
using Funny.Avatar;
using Funny.Lua;
using Network;
using SLua;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class BridgeTests
{
    /// <summary>
    /// calls collects handler tags in order, and log returns and clears them. In listen, the
    /// handler set first is replaced by F. Then h is added with the '+=' table form and also set as
    /// onGUI, which is why one frame logs f followed by h twice.
    /// </summary>
    const string Script = @"
frames, calls = 0, {}
function update() frames = frames + 1 end
function role(r)
  local a = r.attackFrame
  r.magic1Frame = a + 1
  r.shadow = r.headNub
  return a
end
function pendant(p, role, box, ring)
  p.HangingPoint = {'root/hand/ring'}
  p.PendantBox = box
  p.Pendants = {ring}
  p.RoleRoot = role
  p:setLayer(7)
  return p:getHangingPointBoxPath('root/hand/ring') .. '|' .. #p.HangingPoint .. '|' .. tostring(p.Pendants[1] == ring and p.RoleRoot == role)
end
function isnull(...) local s = '' for _, o in ipairs({...}) do s = s .. tostring(Funny.Lua.UnityObject.IsNull(o)) end return s end
function listen(go)
  local l = Funny.Lua.GoEventListener.Get(go)
  local function h(g) calls[#calls + 1] = 'h' .. tostring(g == go) end
  F = function() calls[#calls + 1] = 'f' end
  l.onUpdate = h
  l.onUpdate = F
  l.onUpdate = {'+=', h}
  l.onGUI = h
  L = l
  return Funny.Lua.GoEventListener.Get(go) == l
end
function unlisten() L.onUpdate = {'-=', F} end
function log() local s = table.concat(calls, ',') calls = {} return s end
function bad(r, p)
  local _, e1 = pcall(function() r.attackFrame = 'x' end)
  local _, e2 = pcall(p.setLayer, r, 1)
  local _, e3 = pcall(function() r.nothing = 1 end)
  local _, e4 = pcall(function() p.PendantBox = {x = 1} end)
  return e1 .. '|' .. e2 .. '|' .. e3 .. '|' .. e4
end
function layouts()
  return {['1.2'] = {{name = 'id', pos = 1, kind = 'int32'}, {name = 'name', pos = 0, kind = 'string'},
    {name = 'hp', pos = 2, kind = 'slice', elem = {kind = 'uint16'}}}}
end
msg = {id = 42, name = 'hero', hp = {3, 500}}
";

    // Lua reads and writes Role's fields, Transforms included.
    [Fact]
    public void Role_FieldsReadAndWrittenFromLua()
    {
        LuaScene.Start(Script);
        var role = LuaScene.Go("role").AddComponent<Role>();
        role.attackFrame = 9;
        role.headNub = LuaScene.Go("head").transform;
        // role returns the attackFrame it read, 9, as a Lua integer (hence 9L). It also writes 10
        // into magic1Frame and copies headNub into shadow.
        Assert.Equal(9L, LuaScene.Call("role", role));
        Assert.Equal(10, role.magic1Frame);
        Assert.Same(role.headNub, role.shadow);
    }

    // Pendant's properties hang the pendant from Lua, setLayer and the box path; IsNull sees it die with the pendant.
    [Fact]
    public void Pendant_FromLua_HangsSetsLayer_IsNullAfterDestroy()
    {
        LuaScene.Start(Script);
        var role = LuaScene.Go("role");
        // hand sits under root, which sits under role, so the hanging point root/hand/ring lies
        // inside role.
        var hand = LuaScene.Go("hand", LuaScene.Go("root", role));
        var box = LuaScene.Go("box");
        var ring = LuaScene.Go("ring", box);
        var p = LuaScene.Go("pendant").AddComponent<Pendant>();
        // The box path is the hanging point without its last element ring. HangingPoint reads back
        // with one entry, and Pendants and RoleRoot read back as the objects Lua put in.
        Assert.Equal("root/hand|1|true", LuaScene.Call("pendant", p, role, box, ring));
        // After the call, ring is a child of hand, and setLayer(7) has reached ring as well.
        Assert.Same(hand.transform, ring.transform.parent);
        Assert.Equal(7, ring.layer);
        Assert.Equal("falsefalse", LuaScene.Call("isnull", ring, role));
        // After the pendant's object is destroyed and one frame runs, the ring it hung reads as
        // null through IsNull, while the role does not.
        Object.Destroy(p.gameObject);
        EngineStandIn.Frame();
        Assert.Equal("truefalse", LuaScene.Call("isnull", ring, role));
    }

    // One listener per object; handlers assigned, added, removed from Lua, called by Update and OnGUI.
    [Fact]
    public void GoEventListener_HandlersFromLua()
    {
        LuaScene.Start(Script);
        var go = LuaScene.Go("button");
        // listen returns true because a second Get on the same object gives back the same
        // listener.
        Assert.Equal(true, LuaScene.Call("listen", go));
        EngineStandIn.Frame();
        Assert.Equal("f,htrue,htrue", LuaScene.Call("log"));
        LuaScene.Call("unlisten");
        // Removing F with the '-=' form leaves the two h calls, one from onUpdate and one from
        // onGUI.
        EngineStandIn.Frame();
        Assert.Equal("htrue,htrue", LuaScene.Call("log"));
    }

    // A wrong value, self or member is a Lua error with its message; the game runs on.
    [Fact]
    public void WrongArguments_AreLuaErrors()
    {
        LuaScene.Start(Script);
        var role = LuaScene.Go("role").AddComponent<Role>();
        var p = LuaScene.Go("p").AddComponent<Pendant>();
        // The four pcall messages come back joined by | and are checked in order. They come from a
        // string for an int field, a Role passed as self to setLayer, an unknown member, and a
        // table for a GameObject property.
        string[] e = ((string)LuaScene.Call("bad", role, p)).Split('|');
        Assert.EndsWith("bad argument #2: Int32 expected, got string", e[0]);
        Assert.Contains("cast", e[1]);
        Assert.EndsWith("no member nothing in Funny.Avatar.Role", e[2]);
        Assert.EndsWith("bad argument #2: GameObject expected, got table", e[3]);
        EngineStandIn.Frame();
        // The errors left the script running: update keeps counting, and frames reads 2 after this
        // frame.
        Assert.Equal(2L, LuaScene.Global("frames"));
    }

    // Proto takes its layouts as Lua tables, encodes a Lua table in Pos order and decodes into one.
    [Fact]
    public void Proto_LayoutsEncodeAndDecodeLuaTables()
    {
        LuaScene.Start(Script);
        var proto = new Proto();
        // Init takes two layout tables; the test passes the same layouts for both.
        proto.Init((LuaTable)LuaScene.Call("layouts"), (LuaTable)LuaScene.Call("layouts"));
        byte[] bytes = proto.Encode("1.2", (LuaTable)LuaScene.Global("msg"));
        // The first two bytes are 1 and 2, for the key 1.2. Next comes name, since its pos is 0:
        // the length 4 as two bytes, then hero. Then id 42 as four little-endian bytes. Last comes
        // hp: a two-byte count of 2, then 3 and 500 (244, 1) as two-byte values.
        Assert.Equal(new byte[] { 1, 2, 4, 0, (byte)'h', (byte)'e', (byte)'r', (byte)'o', 42, 0, 0, 0, 2, 0, 3, 0, 244, 1 }, bytes);
        // The reader starts after the two key bytes, so Decode sees only the fields.
        var reader = new BinaryReader(new MemoryStream(bytes, 2, bytes.Length - 2));
        LuaTable t = proto.Decode("1.2", reader);
        var hp = (LuaTable)t["hp"];
        // Decoded integers come back as long, and the slice comes back as a table of length 2
        // indexed from 1.
        Assert.Equal(new object[] { 42L, "hero", 2, 3L, 500L }, new[] { t["id"], t["name"], hp.length(), hp[1], hp[2] });
    }
}
