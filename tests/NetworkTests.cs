/*
 * Drives the Lua networking layer against a real local GatewayServer that echoes what it receives.
 * NetScript gives Lua connect, dial, send and close functions, and its update calls the virtual
 * connection's Process, so echoed messages only reach the dial callback while engine frames run.
 * Until therefore polls a condition, running one frame and sleeping 10 ms between checks, up to a
 * deadline. Lua integers come back as long, so statuses are compared with long literals. A second
 * test encodes and decodes one layout holding every field kind straight from Lua tables.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Gateway;
using Network;
using SLua;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class NetworkTests
{
    /// <summary>
    /// Layouts are keyed by message id; each field has a name, a wire position and a kind, and a
    /// slice names its element kind. IN and OUT share 1.1, but for 1.2 IN adds an int8 field x that
    /// OUT lacks, which the fault test relies on.
    /// </summary>
    const string NetScript = @"
IN = {['1.1'] = {{name = 'n', pos = 1, kind = 'int32'}, {name = 's', pos = 2, kind = 'string'}, {name = 'l', pos = 3, kind = 'slice', elem = {kind = 'uint16'}}},
      ['1.2'] = {{name = 'n', pos = 1, kind = 'int32'}, {name = 'x', pos = 2, kind = 'int8'}}}
OUT = {['1.1'] = IN['1.1'], ['1.2'] = {{name = 'n', pos = 1, kind = 'int32'}}}
got, logs = '', ''
function init() end
function update() if vc then vc:Process() end end
function logMessageReceived(m) logs = logs .. m .. '|' end
function st() return net.Status end
function connect(port) net = Network.Network(); net:Connect('127.0.0.1', port); return net.Status end
function dial() vc = net:Dail(IN, OUT, 7, function(k, t) got = got .. k .. ':' .. t.n .. ':' .. t.s .. ':' .. table.concat(t.l, ',') .. ';' end) end
function send(n) vc:Send('1.1', {n = n, s = 'hé', l = {1, 2, 65535}}) end
function close() net:Close(function() closed = true end); return net.Status end
function early() local n = Network.Network(); okD, eD = pcall(n.Dail, n, IN, OUT, 1, print) end
function badkind() okK, eK = pcall(net.Dail, net, {['1.1'] = {{name = 'a', pos = 1, kind = 'complex'}}}, OUT, 1, print) end
function longer() dial(); vc:Send('1.2', {n = 1, x = 2}) end
function vcclosed() return vc.Closed end
";

    static object G(string k) { return LuaScene.Global(k); }
    static object St() { return LuaScene.Call("st"); }

    /// <summary>
    /// Returns true as soon as ok holds and false once ms milliseconds pass; ok is checked before
    /// the first frame, so an already true condition costs no frame.
    /// </summary>
    static bool Until(Func<bool> ok, int ms)
    {
        var sw = Stopwatch.StartNew();
        while (!ok())
        {
            if (sw.ElapsedMilliseconds > ms) return false;
            EngineStandIn.Frame();
            Thread.Sleep(10);
        }
        return true;
    }

    /// <summary>
    /// got grows by one "id:n:s:list;" entry per echoed message, appended by the dial callback.
    /// </summary>
    static bool Got(string s, int ms) { return Until(() => ((string)G("got")).Contains(s), ms); }

    // From Lua: connect (and ConnectFailed), Dail, Send, echo into onProcess, reconnect after a drop, TryReconnFailed, Close.
    [Fact]
    public void LuaConnectsDialsEchoesReconnectsAndCloses()
    {
        using (var gw = new GatewayServer(0))
        {
            gw.Start();
            // Port 0 lets the system choose; starting and stopping this server leaves a port with
            // nothing listening, so the first connect must fail.
            var off = new GatewayServer(0);
            off.Start();
            off.Stop();
            LuaScene.Start(NetScript);
            LuaScene.Call("connect", off.Port);
            Assert.True(Until(() => 2L.Equals(St()), 3000), "ConnectFailed");
            // Connect returns status 0 at once; the connection completes later, seen as status 1
            // after some frames.
            Assert.Equal(0L, LuaScene.Call("connect", gw.Port));
            Assert.True(Until(() => 1L.Equals(St()), 5000), "Connected");
            LuaScene.Call("dial");
            LuaScene.Call("send", 5);
            Assert.True(Got(":5:", 3000));
            // The echo carries the non-ASCII string and the uint16 maximum 65535 through
            // unchanged, with the list in order.
            Assert.Equal("1.1:5:hé:1,2,65535;", G("got"));

            var sw = Stopwatch.StartNew();
            // After the gateway drops the socket, the send is still echoed once the reconnect
            // completes within the 15 s allowance; the elapsed time is only printed.
            gw.DropConnections();
            LuaScene.Call("send", 6);
            Assert.True(Got(":6:", 15000), "echo after the heartbeat's reconnect");
            Assert.True(Until(() => 1L.Equals(St()), 1000));
            Console.WriteLine("reconnected in " + sw.ElapsedMilliseconds + " ms");
            LuaScene.Call("send", 7);
            Assert.True(Got(":7:", 3000));
            // Exactly three echoes in send order: none lost or repeated across the reconnect.
            Assert.Equal("1.1:5:hé:1,2,65535;1.1:6:hé:1,2,65535;1.1:7:hé:1,2,65535;", G("got"));

            sw.Restart();
            gw.Stop();
            // With the gateway stopped, reconnect attempts fail until the status reaches 4 within
            // 30 s.
            Assert.True(Until(() => 4L.Equals(St()), 30000), "TryReconnFailed");
            Console.WriteLine("TryReconnFailed after " + sw.ElapsedMilliseconds + " ms");
            // Close reports status 0 and runs its Lua callback, which sets the global closed.
            Assert.Equal(0L, LuaScene.Call("close"));
            Assert.Equal(true, G("closed"));
        }
    }

    // Faults from Lua: Dail before Connect and an unknown kind are Lua errors; an echo longer than its out layout is refused.
    [Fact]
    public void LuaDialFaultsAreErrorsAndALongerMessageIsRefused()
    {
        using (var gw = new GatewayServer(0))
        {
            gw.Start();
            LuaScene.Start(NetScript);
            // Dail on a Network that never connected raises a .NET null reference inside Lua;
            // pcall turns it into okD false plus the message.
            LuaScene.Call("early");
            Assert.Equal(false, G("okD"));
            Assert.StartsWith("Object reference not set", (string)G("eD"));
            LuaScene.Call("connect", gw.Port);
            Assert.True(Until(() => 1L.Equals(St()), 5000));
            LuaScene.Call("badkind");
            Assert.Equal(false, G("okK"));
            // An unknown kind in a layout is rejected with this exact message when Dail is called.
            Assert.Equal("don't support type: complex", G("eK"));
            // longer dials again and sends 1.2, whose IN and OUT layouts differ; the echo fails to
            // decode, the error reaches Lua's logMessageReceived, and the virtual connection
            // closes without the dial callback running.
            LuaScene.Call("longer");
            Assert.True(Until(() => true.Equals(LuaScene.Call("vcclosed")), 3000));
            Assert.Equal("", G("got"));
            Assert.Contains("decode buffer lenth error|", (string)G("logs"));
            LuaScene.Call("close");
        }
    }

    /// <summary>
    /// f builds a field table by adding name, pos and kind to an optional table of extra keys.
    /// Positions are listed out of order, with bool b at pos 1, and st nests a slice of structs. V
    /// holds an edge value per kind: integer minimums and maximums, a non-ASCII string, an int32
    /// ptr left unset and a string ptr set. H probes slice edges, and diff compares two tables path
    /// by path.
    /// </summary>
    const string ProtoScript = @"
function init() end
local function f(n, p, k, x) x = x or {}; x.name, x.pos, x.kind = n, p, k; return x end
L = {['3.7'] = {
  f('i', 2, 'int'), f('i8', 3, 'int8'), f('i16', 4, 'int16'), f('i32', 5, 'int32'), f('i64', 6, 'int64'),
  f('u', 7, 'uint'), f('u8', 8, 'uint8'), f('u16', 9, 'uint16'), f('u32', 10, 'uint32'), f('u64', 11, 'uint64'),
  f('f32', 12, 'float32'), f('f64', 13, 'float64'), f('s', 14, 'string'),
  f('a', 15, 'array', {len = 3, elem = {kind = 'int16'}}), f('as', 16, 'array', {len = 2, elem = {kind = 'string'}}),
  f('pn', 17, 'ptr', {elem = {kind = 'int32'}}), f('ps', 18, 'ptr', {elem = {kind = 'string'}}),
  f('sl', 19, 'slice', {elem = {kind = 'uint8'}}),
  f('st', 20, 'struct', {fields = {f('x', 2, 'float64'), f('y', 1, 'slice', {elem = {kind = 'struct', fields = {f('z', 1, 'bool')}}})}}),
  f('ms', 21, 'map', {key = {kind = 'string'}, elem = {kind = 'int16'}}),
  f('mn', 22, 'map', {key = {kind = 'int32'}, elem = {kind = 'string'}}), f('b', 1, 'bool')}}
V = {b = true, i = -1234567890123, i8 = -128, i16 = -32768, i32 = -2147483648, i64 = math.mininteger,
  u = 1 << 40, u8 = 255, u16 = 65535, u32 = 4294967295, u64 = math.maxinteger, f32 = 1.5, f64 = 0.1, s = 'héllo',
  a = {1, -2, 3}, as = {'x', 'yz'}, ps = 'set', sl = {0, 7, 255}, st = {x = 2.25, y = {{z = true}, {z = false}}},
  ms = {one = 1, two = -2}, mn = {[3] = 'c', [10] = 'j'}}
H = {sl = {1, 2, x = 9}, st = {y = {{z = true}, nil, {z = true}}}}
function slices(t)
  local y = {}
  for i, e in ipairs(t.st.y) do y[i] = tostring(e.z) end
  return table.concat(t.sl, ',') .. '|' .. table.concat(y, ',')
end
function diff(a, b, p)
  for k, v in pairs(a) do
    local w, q = b[k], p .. '.' .. tostring(k)
    if type(v) == 'table' then
      local e = type(w) ~= 'table' and q or diff(v, w, q)
      if e then return e end
    elseif v ~= w or math.type(v) ~= math.type(w) then return q .. '=' .. tostring(w) end
  end
  for k in pairs(b) do if a[k] == nil then return p .. '.' .. tostring(k) end end
end
";

    // One layout from Lua tables holding every kind round-trips through Encode/Decode; fields go in Pos order; a short body fails.
    [Fact]
    public void ProtoRoundTripsEveryKindFromLuaTables()
    {
        LuaScene.Start(ProtoScript);
        var layouts = (LuaTable)G("L");
        var v = (LuaTable)G("V");
        var p = new Proto();
        // The same table serves as both in and out layouts, so one Proto can encode and decode the
        // id.
        p.Init(layouts, layouts);
        byte[] b = p.Encode("3.7", v);
        // The id 3.7 becomes the first two bytes; byte 2 is bool b = true, the pos 1 field, so
        // fields go by pos rather than listing order.
        Assert.Equal(new byte[] { 3, 7, 1 }, new[] { b[0], b[1], b[2] });
        // Field i, at pos 2, follows as eight bytes that read back as the same int64.
        Assert.Equal(-1234567890123L, BitConverter.ToInt64(b, 3));
        // The reader skips the two id bytes, since Decode takes the id separately; afterwards it
        // must sit exactly at the end of the buffer.
        var r = new BinaryReader(new MemoryStream(b, 2, b.Length - 2));
        LuaTable t = p.Decode("3.7", r);
        Assert.Equal(b.Length - 2, r.BaseStream.Position);
        // diff walks every key of its first table, recursing into subtables, and returns the first
        // path whose value or integer/float subtype differs or is missing; running it both ways
        // shows the tables are equal.
        Assert.Null(LuaScene.Call("diff", v, t, "V"));
        Assert.Null(LuaScene.Call("diff", t, v, "T"));
        Console.WriteLine("proto: " + b.Length + " bytes, u64 " + t["u64"] + ", f64 " + t["f64"]);
        // Dropping the last three bytes makes the reader run out in the middle of a field.
        Assert.Throws<EndOfStreamException>(() => p.Decode("3.7", new BinaryReader(new MemoryStream(b, 2, b.Length - 5))));

        // A slice writes its elements 1..#t: a key beside them is left out, a hole goes as a zero value.
        byte[] h = p.Encode("3.7", (LuaTable)G("H"));
        // For sl the key x = 9 beside elements 1 and 2 is not sent; the nil between the two y
        // structs decodes as a struct with z false.
        Assert.Equal("1,2|true,false,true", LuaScene.Call("slices", p.Decode("3.7", new BinaryReader(new MemoryStream(h, 2, h.Length - 2)))));
    }
}
