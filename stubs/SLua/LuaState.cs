// Replacement for SLua (the Lua bridge) over KeraLua's Lua 5.4: the state, the server that registers the
// bindings of SLua.BindCustom and requires the start module through LuaState.loaderDelegate, and the
// CustomLuaClass mark. The Lua side (Prelude) checks the success flag every C# function returns and raises
// the Lua error itself, so no C# frame ever calls lua_error.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;
using LuaInterface;
using KLua = KeraLua.Lua;

namespace SLua
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface)]
    public class CustomLuaClassAttribute : Attribute { }

    /// <summary>
    /// Only the basic flag exists here, and init never reads its flag argument; SLua also defines
    /// flags that turn on debugging and extra libraries, and its init acts on them.
    /// </summary>
    public enum LuaSvrFlag { LSF_BASIC = 0 }

    public class LuaSvr
    {
        public LuaState luaState = new LuaState();

        // Synchronous: registers every binding, creates the proxy object, then calls complete.
        public void init(Action<int> tick, Action complete, LuaSvrFlag flag = LuaSvrFlag.LSF_BASIC)
        {
            foreach (Action<IntPtr> reg in BindList())
            {
                try { reg(luaState.L); }
                catch (Exception e) { LuaState.logError(e.ToString()); }
            }
            new UnityEngine.GameObject("LuaSvrProxy");
            if (tick != null) tick(100);
            if (complete != null) complete();
        }

        // require(name); the module's value, or null when it failed (the error is logged).
        public object start(string name)
        {
            KLua L = luaState.lua;
            int err = LuaObject.pushTry(luaState.L);
            L.PushGlobalTable();
            L.PushString("require");
            L.RawGet(-2);
            L.Remove(-2);
            L.PushString(name);
            return luaState.pcall1(1, err);
        }

        // SLua.BindCustom lives in the project's own assembly (Assembly-CSharp), found by name.
        static Action<IntPtr>[] BindList()
        {
            Type t = Type.GetType("SLua.BindCustom, Assembly-CSharp");
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                if (t == null) t = a.GetType("SLua.BindCustom");
            return t == null ? new Action<IntPtr>[0] : (Action<IntPtr>[])t.GetMethod("GetBindList").Invoke(null, null);
        }
    }

    public class LuaState : IDisposable
    {
        public delegate byte[] LoaderDelegate(string fn);
        public static LoaderDelegate loaderDelegate;
        public static LuaState main;
        public IntPtr L;
        internal KLua lua;

        const int Magic = 0x534c7561;
        static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();
        internal int refDefine, refMetas, refCache, refDels, refOnError;
        internal LuaObject.ClassDef pending;
        int nextHandle, nextDelegate;
        readonly Dictionary<int, object> objs = new Dictionary<int, object>();
        readonly Dictionary<object, int> ids = new Dictionary<object, int>(new RefEq());
        readonly Dictionary<Type, int> typeIds = new Dictionary<Type, int>();
        readonly Dictionary<Type, int> metaIds = new Dictionary<Type, int>();
        readonly HashSet<Type> registered = new HashSet<Type>();
        readonly Dictionary<int, LuaDelegate> delegates = new Dictionary<int, LuaDelegate>();
        internal readonly ConcurrentQueue<int> dead = new ConcurrentQueue<int>();

        public LuaState()
        {
            lua = new KLua(true);
            // Closed by Dispose only: closing from the finalizer thread would run __gc into C# at exit.
            GC.SuppressFinalize(lua);
            lua.Encoding = Encoding.UTF8;
            L = lua.Handle;
            states[L] = this;
            main = this;
            if (lua.LoadString(Prelude, "=slua") != LuaStatus.OK) throw new Exception(lua.ToString(-1, false));
            lua.NewTable();
            foreach (var kv in natives)
            {
                lua.PushString(kv.Key);
                LuaObject.pushFunction(lua, kv.Value);
                lua.RawSet(-3);
            }
            if (lua.PCall(1, 1, 0) != LuaStatus.OK) throw new Exception(lua.ToString(-1, false));
            refDefine = Field("define");
            refMetas = Field("metas");
            refCache = Field("cache");
            refDels = Field("dels");
            refOnError = Field("onerror");
            lua.Pop(1);
        }

        int Field(string k)
        {
            lua.PushString(k);
            lua.RawGet(-2);
            return lua.Ref(LuaRegistry.Index);
        }

        public static LuaState get(IntPtr l)
        {
            LuaState s = main;
            if (s != null && s.L == l) return s;
            states.TryGetValue(KLua.FromIntPtr(l).MainThread.Handle, out s);
            return s;
        }

        // Only live main states: a delegate of a closed state must not touch its memory.
        internal static LuaState live(IntPtr l)
        {
            LuaState s;
            if (!states.TryGetValue(l, out s)) throw new InvalidOperationException("the Lua state is closed");
            return s;
        }

        // The global function at a (dotted) name, or null.
        public LuaFunction getFunction(string name)
        {
            if (lua == null) return null;
            int top = lua.GetTop();
            lua.PushGlobalTable();
            foreach (string part in name.Split('.'))
            {
                if (lua.Type(-1) != LuaType.Table) break;
                lua.PushString(part);
                lua.RawGet(-2);
                lua.Remove(-2);
            }
            LuaFunction f = lua.Type(-1) == LuaType.Function ? new LuaFunction(this, lua.Ref(LuaRegistry.Index)) : null;
            lua.SetTop(top);
            return f;
        }

        public void Dispose() { Dispose(true); }

        public void Dispose(bool disposing)
        {
            if (lua == null) return;
            lua.Close();
            states.Remove(L);
            lua = null;
            objs.Clear();
            ids.Clear();
            delegates.Clear();
            if (main == this) main = null;
        }

        // pcall of the function below nargs arguments above the handler at err; the first result.
        internal object pcall1(int nargs, int err)
        {
            object ret = null;
            if (lua.PCall(nargs, 1, err) == LuaStatus.OK) ret = LuaObject.toVar(lua, this, -1);
            else logError(lua.ToString(-1, false));
            lua.SetTop(err - 1);
            return ret;
        }

        internal void flushDead()
        {
            int r;
            while (lua != null && dead.TryDequeue(out r)) lua.Unref(LuaRegistry.Index, r);
        }

        static bool logging;
        // Lua errors go to Debug.LogError; one raised while logging (a failing log handler) to stderr.
        internal static void logError(string msg)
        {
            if (logging) { Console.Error.WriteLine(msg); return; }
            logging = true;
            try { UnityEngine.Debug.LogError(msg); }
            finally { logging = false; }
        }

        internal int typeId(Type t)
        {
            int id;
            if (!typeIds.TryGetValue(t, out id)) typeIds[t] = id = typeIds.Count + 1;
            return id;
        }

        internal void register(Type t)
        {
            registered.Add(t);
            metaIds.Clear();
        }

        // The metatable of the nearest registered type: -1 arrays, 0 a plain object.
        int metaId(Type t)
        {
            int id;
            if (metaIds.TryGetValue(t, out id)) return id;
            id = t.IsArray ? -1 : 0;
            for (Type b = t; id == 0 && b != null; b = b.BaseType)
                if (registered.Contains(b)) id = typeId(b);
            return metaIds[t] = id;
        }

        // One userdata per live object (a weak cache), holding a handle into objs.
        internal void pushObject(object o)
        {
            int h;
            if (ids.TryGetValue(o, out h))
            {
                lua.RawGetInteger(LuaRegistry.Index, refCache);
                if (lua.RawGetInteger(-1, h) == LuaType.UserData) { lua.Remove(-2); return; }
                lua.Pop(2);
            }
            IntPtr p = lua.NewUserData(8);
            h = ++nextHandle;
            Marshal.WriteInt32(p, Magic);
            Marshal.WriteInt32(p, 4, h);
            objs[h] = o;
            ids[o] = h;
            lua.RawGetInteger(LuaRegistry.Index, refMetas);
            lua.RawGetInteger(-1, metaId(o.GetType()));
            lua.SetMetaTable(-3);
            lua.RawGetInteger(LuaRegistry.Index, refCache);
            lua.PushCopy(-3);
            lua.RawSetInteger(-2, h);
            lua.Pop(2);
        }

        static int handleOf(KLua l, int p)
        {
            if (l.Type(p) != LuaType.UserData || l.RawLen(p) < 8) return 0;
            IntPtr ptr = l.ToUserData(p);
            return Marshal.ReadInt32(ptr) == Magic ? Marshal.ReadInt32(ptr, 4) : 0;
        }

        internal object objOf(KLua l, int p)
        {
            object o;
            objs.TryGetValue(handleOf(l, p), out o);
            return o;
        }

        // The one LuaDelegate of the function at p (absolute), kept by a registry table keyed by it.
        internal LuaDelegate getDelegate(KLua l, int p)
        {
            LuaDelegate d;
            l.RawGetInteger(LuaRegistry.Index, refDels);
            l.PushCopy(p);
            if (l.RawGet(-2) == LuaType.Number)
            {
                d = delegates[(int)l.ToInteger(-1)];
                l.Pop(2);
                return d;
            }
            l.Pop(1);
            l.PushCopy(p);
            d = new LuaDelegate(this, l.Ref(LuaRegistry.Index));
            delegates[++nextDelegate] = d;
            l.PushCopy(p);
            l.PushInteger(nextDelegate);
            l.RawSet(-3);
            l.Pop(1);
            return d;
        }

        class RefEq : IEqualityComparer<object>
        {
            public new bool Equals(object a, object b) { return ReferenceEquals(a, b); }
            public int GetHashCode(object o) { return RuntimeHelpers.GetHashCode(o); }
        }

        // The C# functions the prelude uses.
        static readonly Dictionary<string, LuaCSFunction> natives = new Dictionary<string, LuaCSFunction>
        {
            { "gc", Gc }, { "str", Str }, { "aget", AGet }, { "aset", ASet }, { "alen", ALen },
            { "load", Load }, { "print", Print },
        };

        static int Gc(IntPtr l)
        {
            LuaState s = get(l);
            int h = handleOf(KLua.FromIntPtr(l), 1), h2;
            object o;
            if (s != null && s.objs.TryGetValue(h, out o))
            {
                s.objs.Remove(h);
                if (s.ids.TryGetValue(o, out h2) && h2 == h) s.ids.Remove(o);
            }
            return 0;
        }

        static int Str(IntPtr l)
        {
            object o = get(l).objOf(KLua.FromIntPtr(l), 1);
            LuaObject.pushValue(l, true);
            LuaObject.pushValue(l, o == null ? "null" : o.ToString());
            return 2;
        }

        static int AGet(IntPtr l)
        {
            KLua L = KLua.FromIntPtr(l);
            Array a = (Array)LuaObject.checkSelf(l);
            object v = null;
            if (L.IsInteger(2))
            {
                long i = L.ToInteger(2);
                if (i >= 1 && i <= a.Length) v = a.GetValue(i - 1);
            }
            else if (L.Type(2) == LuaType.String && L.ToString(2, false) == "Length") v = a.Length;
            LuaObject.pushValue(l, true);
            LuaObject.pushValue(l, v);
            return 2;
        }

        static int ASet(IntPtr l)
        {
            Array a = (Array)LuaObject.checkSelf(l);
            int i;
            LuaObject.checkType(l, 2, out i);
            if (i < 1 || i > a.Length) throw new IndexOutOfRangeException("array index " + i + " out of 1.." + a.Length);
            a.SetValue(LuaObject.checkVar(l, 3, a.GetType().GetElementType()), i - 1);
            LuaObject.pushValue(l, true);
            return 1;
        }

        static int ALen(IntPtr l)
        {
            LuaObject.pushValue(l, true);
            LuaObject.pushValue(l, ((Array)LuaObject.checkSelf(l)).Length);
            return 2;
        }

        // The require searcher: the chunk loaderDelegate gives for the module.
        static int Load(IntPtr l)
        {
            KLua L = KLua.FromIntPtr(l);
            string name = L.ToString(1, false);
            L.PushBoolean(true);
            if (loaderDelegate == null)
            {
                L.PushNil();
                L.PushString("\n\tno LuaState.loaderDelegate");
                return 3;
            }
            byte[] b = loaderDelegate(name);
            if (b == null) throw new Exception("cannot load module '" + name + "': the loader gave nothing");
            if (b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF)
            {
                byte[] rest = new byte[b.Length - 3];
                Array.Copy(b, 3, rest, 0, rest.Length);
                b = rest;
            }
            if (L.LoadBuffer(b, "@" + name.Replace('.', '/') + ".lua") != LuaStatus.OK)
                throw new Exception(L.ToString(-1, false));
            return 2;
        }

        /// <summary>
        /// Unlike SLua, whose print goes through its logger to the Unity console, this writes the
        /// joined text to standard output, so it never reaches Debug.Log.
        /// </summary>
        static int Print(IntPtr l)
        {
            Console.WriteLine(KLua.FromIntPtr(l).ToString(1, false));
            return 0;
        }

        const string Prelude = @"
local C = ...
local classes, metas = {}, {}
local error, rawget, rawset, tostring = error, rawget, rawset, tostring

local function check(ok, ...)
  if ok then return ... end
  error((...), 2)
end
local function wrap(f) return function(...) return check(f(...)) end end
local function str(o) return check(C.str(o)) end

-- a member of the class or of its registered ancestors
local function find(c, f, k)
  local v = c[f][k]
  if v == nil then
    for i = 1, #c.up do
      local p = classes[c.up[i]]
      if p then v = p[f][k]; if v ~= nil then break end end
    end
  end
  return v
end

local function define(name, id, up, ctor, m, g, s, sm, sg, ss)
  local t = _G
  for part in name:gmatch('[^.]+') do
    local n = rawget(t, part)
    if n == nil then n = {}; rawset(t, part, n) end
    t = n
  end
  local c = {up = up, m = {}, g = g, s = s}
  for k, f in pairs(m) do c.m[k] = wrap(f) end
  for k, f in pairs(sm) do rawset(t, k, wrap(f)) end
  classes[id] = c
  metas[id] = {__name = name, __gc = C.gc, __tostring = str,
    __index = function(o, k)
      local v = find(c, 'm', k)
      if v ~= nil then return v end
      v = find(c, 'g', k)
      if v then return check(v(o)) end
    end,
    __newindex = function(o, k, v)
      local f = find(c, 's', k)
      if f then return check(f(o, v)) end
      error((find(c, 'g', k) and 'read-only property ' or 'no member ') .. tostring(k) .. ' in ' .. name, 2)
    end}
  setmetatable(t, {
    __index = function(_, k) local f = sg[k]; if f then return check(f(t)) end end,
    __newindex = function(_, k, v) local f = ss[k]; if f then return check(f(t, v)) end rawset(t, k, v) end,
    __call = function(_, ...)
      if ctor then return check(ctor(t, ...)) end
      error('no constructor for ' .. name, 2)
    end})
end

metas[0] = {__name = 'object', __gc = C.gc, __tostring = str}
metas[-1] = {__name = 'array', __gc = C.gc, __tostring = str,
  __index = function(a, k) return check(C.aget(a, k)) end,
  __newindex = function(a, k, v) return check(C.aset(a, k, v)) end,
  __len = function(a) return check(C.alen(a)) end}

function print(...)
  local n, t = select('#', ...), {...}
  for i = 1, n do t[i] = tostring(t[i]) end
  C.print(table.concat(t, '\t', 1, n))
end

table.insert(package.searchers, 2, function(name)
  local ok, f, why = C.load(name)
  if not ok then error(f, 0) end
  if f then return f, name end
  return why
end)

local traceback = debug.traceback
return {define = define, metas = metas, cache = setmetatable({}, {__mode = 'v'}), dels = {},
  onerror = function(m) return traceback(tostring(m), 2) end}
";
    }
}
