// Replacement for SLua's LuaInterface (the raw Lua API the bindings call), over KeraLua's Lua 5.4:
// the callback delegate, its AOT marker attribute and the LuaDLL calls the bindings make.
using System;
using KLua = KeraLua.Lua;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr l);

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type t) { }
    }

    public static class LuaDLL
    {
        public static int lua_gettop(IntPtr l) { return KLua.FromIntPtr(l).GetTop(); }
        public static void lua_settop(IntPtr l, int top) { KLua.FromIntPtr(l).SetTop(top); }
        public static void lua_pop(IntPtr l, int n) { KLua.FromIntPtr(l).Pop(n); }
        public static bool lua_isnil(IntPtr l, int p) { return KLua.FromIntPtr(l).IsNil(p); }
        public static int lua_isuserdata(IntPtr l, int p) { return KLua.FromIntPtr(l).IsUserData(p) ? 1 : 0; }
        public static void lua_pushstring(IntPtr l, string s) { KLua.FromIntPtr(l).PushString(s); }
    }
}
