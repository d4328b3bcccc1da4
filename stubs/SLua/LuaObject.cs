// Replacement for SLua (the Lua bridge) over KeraLua: LuaObject, the helpers the generated Lua_*.cs bindings
// call to register types and to move values between C# and Lua.
using System;
using System.Collections.Generic;
using KeraLua;
using LuaInterface;
using UnityEngine;
using KLua = KeraLua.Lua;

namespace SLua
{
    public class LuaObject
    {
        // The type between getTypeTable and createTypeMetatable: methods, getters, setters, then the static ones.
        internal class ClassDef
        {
            public string name;
            public Dictionary<string, LuaCSFunction>[] parts = new Dictionary<string, LuaCSFunction>[6];
            public ClassDef(string n)
            {
                name = n;
                for (int i = 0; i < parts.Length; i++) parts[i] = new Dictionary<string, LuaCSFunction>();
            }
        }

        // Every C# function handed to Lua, kept alive for the native side.
        static readonly Dictionary<LuaCSFunction, KeraLua.LuaFunction> guards = new Dictionary<LuaCSFunction, KeraLua.LuaFunction>();

        // The engine values that cross as tables of their fields; a missing field reads as 0.
        static readonly Dictionary<Type, string[]> fieldTables = new Dictionary<Type, string[]>
        {
            { typeof(Vector2), new[] { "x", "y" } },
            { typeof(Vector3), new[] { "x", "y", "z" } },
            { typeof(Color), new[] { "r", "g", "b", "a" } },
        };

        internal static void pushFunction(KLua L, LuaCSFunction f)
        {
            KeraLua.LuaFunction g;
            if (!guards.TryGetValue(f, out g))
            {
                g = p =>
                {
                    try { return f(p); }
                    catch (Exception e) { return error(p, e); }
                };
                guards[f] = g;
            }
            L.PushCFunction(g);
        }

        public static void getTypeTable(IntPtr l, string t)
        {
            LuaState.get(l).pending = new ClassDef(t);
        }

        // A method named after the C# one; an _s suffix marks a static one and is dropped.
        public static void addMember(IntPtr l, LuaCSFunction f)
        {
            string name = f.Method.Name;
            bool stat = name.EndsWith("_s");
            LuaState.get(l).pending.parts[stat ? 3 : 0][stat ? name.Substring(0, name.Length - 2) : name] = f;
        }

        public static void addMember(IntPtr l, string name, LuaCSFunction get, LuaCSFunction set, bool instance)
        {
            var parts = LuaState.get(l).pending.parts;
            if (get != null) parts[instance ? 1 : 4][name] = get;
            if (set != null) parts[instance ? 2 : 5][name] = set;
        }

        // Closes the type: instances of self get its members, then those of parent (and its bases) when registered.
        public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self, Type parent = null)
        {
            LuaState s = LuaState.get(l);
            KLua L = s.lua;
            LuaObject.ClassDef c = s.pending ?? new ClassDef(self.FullName.Replace('+', '.'));
            s.pending = null;
            int top = L.GetTop();
            L.RawGetInteger(LuaRegistry.Index, s.refDefine);
            L.PushString(c.name);
            L.PushInteger(s.typeId(self));
            L.NewTable();
            int i = 0;
            for (Type b = parent; b != null; b = b.BaseType)
            {
                L.PushInteger(s.typeId(b));
                L.RawSetInteger(-2, ++i);
            }
            if (con == null) L.PushNil();
            else pushFunction(L, con);
            foreach (var d in c.parts)
            {
                L.NewTable();
                foreach (var kv in d)
                {
                    L.PushString(kv.Key);
                    pushFunction(L, kv.Value);
                    L.RawSet(-3);
                }
            }
            if (L.PCall(10, 0, 0) != LuaStatus.OK) LuaState.logError(L.ToString(-1, false));
            L.SetTop(top);
            s.register(self);
        }

        public static int error(IntPtr l, Exception e)
        {
            KLua L = KLua.FromIntPtr(l);
            L.PushBoolean(false);
            L.PushString(e.Message);
            return 2;
        }

        public static void pushValue(IntPtr l, object o)
        {
            KLua L = KLua.FromIntPtr(l);
            if (o == null) { L.PushNil(); return; }
            switch (Type.GetTypeCode(o.GetType()))
            {
                case TypeCode.Boolean: L.PushBoolean((bool)o); return;
                case TypeCode.String: L.PushString((string)o); return;
                case TypeCode.Char: L.PushInteger((char)o); return;
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64: L.PushInteger(Convert.ToInt64(o)); return;
                case TypeCode.UInt64: L.PushInteger(unchecked((long)Convert.ToUInt64(o))); return;
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal: L.PushNumber(Convert.ToDouble(o)); return;
            }
            string[] fields;
            if (fieldTables.TryGetValue(o.GetType(), out fields))
            {
                L.NewTable();
                foreach (string f in fields)
                {
                    L.PushNumber((float)o.GetType().GetField(f).GetValue(o));
                    L.SetField(-2, f);
                }
                return;
            }
            LuaState s = LuaState.get(l);
            LuaVar v = o as LuaVar;
            if (v == null) s.pushObject(o);
            else if (v.state == s) v.push(s.lua);
            else L.PushNil();
        }

        // Pushes the error handler (a traceback) and returns its index.
        public static int pushTry(IntPtr l)
        {
            LuaState s = LuaState.live(l);
            s.lua.RawGetInteger(LuaRegistry.Index, s.refOnError);
            return s.lua.GetTop();
        }

        // 0 for a function or nil (assign), 1 for {"+=", f}, 2 for {"-=", f}; leaves the function on top.
        public static int extractFunction(IntPtr l, int p)
        {
            KLua L = KLua.FromIntPtr(l);
            int op = 0;
            LuaType t = L.Type(p);
            if (t == LuaType.Table)
            {
                p = L.AbsIndex(p);
                L.RawGetInteger(p, 1);
                string s = L.ToString(-1, false);
                L.Pop(1);
                op = s == "+=" ? 1 : s == "-=" ? 2 : -1;
                if (op < 0) throw new Exception("delegate table must be {\"+=\", f} or {\"-=\", f}");
                L.RawGetInteger(p, 2);
                if (!L.IsFunction(-1)) throw new Exception("function expected in delegate table");
            }
            else if (t == LuaType.Function || t == LuaType.Nil || t == LuaType.None || t == LuaType.UserData) L.PushCopy(p);
            else throw new Exception("function expected, got " + L.TypeName(t));
            return op;
        }

        public static bool checkType<T>(IntPtr l, int p, out T v)
        {
            v = (T)checkVar(l, p, typeof(T));
            return true;
        }

        public static bool checkValueType<T>(IntPtr l, int p, out T v) where T : struct
        {
            v = (T)checkVar(l, p, typeof(T));
            return true;
        }

        public static bool checkArray<T>(IntPtr l, int p, out T[] v)
        {
            v = (T[])checkVar(l, p, typeof(T[]));
            return true;
        }

        public static object checkSelf(IntPtr l)
        {
            object o = LuaState.get(l).objOf(KLua.FromIntPtr(l), 1);
            if (o == null) throw new Exception("self expected (call it with ':'), got " + typeName(l, 1));
            return o;
        }

        public static object checkObj(IntPtr l, int p)
        {
            return toVar(KLua.FromIntPtr(l), LuaState.get(l), p);
        }

        // True when there are exactly the given types from index from on.
        public static bool matchType(IntPtr l, int argc, int from, params Type[] types)
        {
            if (argc - from + 1 != types.Length) return false;
            for (int i = 0; i < types.Length; i++)
                if (!match(l, from + i, types[i])) return false;
            return true;
        }

        static bool match(IntPtr l, int p, Type t)
        {
            KLua L = KLua.FromIntPtr(l);
            if (t == typeof(object)) return true;
            switch (L.Type(p))
            {
                case LuaType.None:
                case LuaType.Nil: return !t.IsValueType || Nullable.GetUnderlyingType(t) != null;
                case LuaType.Boolean: return t == typeof(bool);
                case LuaType.Number: return t.IsEnum || t.IsPrimitive && t != typeof(bool) && t != typeof(IntPtr) && t != typeof(UIntPtr);
                case LuaType.String: return t == typeof(string) || t == typeof(byte[]);
                case LuaType.Table: return t == typeof(LuaTable) || t.IsArray || fieldTables.ContainsKey(t);
                case LuaType.Function: return t == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(t);
                case LuaType.UserData: return t.IsInstanceOfType(LuaState.get(l).objOf(L, p));
            }
            return false;
        }

        static string typeName(IntPtr l, int p)
        {
            KLua L = KLua.FromIntPtr(l);
            object o = L.Type(p) == LuaType.UserData ? LuaState.get(l).objOf(L, p) : null;
            return o != null ? o.GetType().Name : L.TypeName(L.Type(p));
        }

        // The Lua value at p as its natural C# value.
        internal static object toVar(KLua L, LuaState s, int p)
        {
            switch (L.Type(p))
            {
                case LuaType.Boolean: return L.ToBoolean(p);
                case LuaType.Number: return L.IsInteger(p) ? (object)L.ToInteger(p) : L.ToNumber(p);
                case LuaType.String: return L.ToString(p, false);
                case LuaType.Table: L.PushCopy(p); return new LuaTable(s, L.Ref(LuaRegistry.Index));
                case LuaType.Function: L.PushCopy(p); return new LuaFunction(s, L.Ref(LuaRegistry.Index));
                case LuaType.UserData: return s.objOf(L, p);
                case LuaType.LightUserData: return L.ToUserData(p);
            }
            return null;
        }

        // The Lua value at p as a t, or an exception saying what was there instead.
        internal static object checkVar(IntPtr l, int p, Type t)
        {
            KLua L = KLua.FromIntPtr(l);
            LuaState s = LuaState.get(l);
            p = L.AbsIndex(p);
            LuaType lt = L.Type(p);
            Type u = Nullable.GetUnderlyingType(t);
            if (u != null)
            {
                if (lt == LuaType.Nil || lt == LuaType.None) return null;
                t = u;
            }
            switch (lt)
            {
                case LuaType.None:
                case LuaType.Nil:
                    if (!t.IsValueType) return null;
                    if (t == typeof(bool)) return false;
                    break;
                case LuaType.Boolean:
                    if (t == typeof(bool) || t == typeof(object)) return L.ToBoolean(p);
                    break;
                case LuaType.Number:
                    if (t == typeof(object)) return toVar(L, s, p);
                    if (t == typeof(float) || t == typeof(double) || t == typeof(decimal)) return Convert.ChangeType(L.ToNumber(p), t);
                    long n = L.IsInteger(p) ? L.ToInteger(p) : (long)L.ToNumber(p);
                    if (t.IsEnum) return Enum.ToObject(t, n);
                    if (t == typeof(ulong)) return unchecked((ulong)n);
                    if (t == typeof(char)) return (char)n;
                    if (t.IsPrimitive && t != typeof(bool)) return Convert.ChangeType(n, t);
                    break;
                case LuaType.String:
                    if (t == typeof(string) || t == typeof(object)) return L.ToString(p, false);
                    if (t == typeof(byte[])) return L.ToBuffer(p, false);
                    break;
                case LuaType.Table:
                    if (t == typeof(LuaTable) || t == typeof(object)) return toVar(L, s, p);
                    string[] fields;
                    if (fieldTables.TryGetValue(t, out fields))
                    {
                        object v = Activator.CreateInstance(t);
                        foreach (string f in fields)
                        {
                            L.GetField(p, f);
                            t.GetField(f).SetValue(v, (float)L.ToNumber(-1));
                            L.Pop(1);
                        }
                        return v;
                    }
                    if (!t.IsArray) break;
                    Type e = t.GetElementType();
                    Array a = Array.CreateInstance(e, (int)L.RawLen(p));
                    for (int i = 0; i < a.Length; i++)
                    {
                        L.RawGetInteger(p, i + 1);
                        try { a.SetValue(checkVar(l, -1, e), i); }
                        finally { L.Pop(1); }
                    }
                    return a;
                case LuaType.Function:
                    if (t == typeof(LuaDelegate)) return s.getDelegate(L, p);
                    if (t == typeof(LuaFunction) || t == typeof(object)) return toVar(L, s, p);
                    break;
                case LuaType.UserData:
                    object o = s.objOf(L, p);
                    if (t.IsInstanceOfType(o)) return o;
                    break;
            }
            throw new Exception(string.Format("bad argument #{0}: {1} expected, got {2}", p, t.Name, typeName(l, p)));
        }
    }
}
