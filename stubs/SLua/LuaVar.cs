// Replacement for SLua (the Lua bridge) over KeraLua: LuaTable, LuaFunction and LuaDelegate, C# handles on
// Lua values held as references in the registry of their state.
using System;
using System.Collections;
using System.Collections.Generic;
using KeraLua;
using KLua = KeraLua.Lua;

namespace SLua
{
    public class LuaVar : IDisposable
    {
        internal LuaState state;
        internal int r;

        internal LuaVar(LuaState s, int r)
        {
            state = s;
            this.r = r;
            s.flushDead();
        }

        internal void push(KLua L)
        {
            if (state.lua == null) throw new ObjectDisposedException("LuaState");
            L.RawGetInteger(LuaRegistry.Index, r);
        }

        public void Dispose()
        {
            if (r != 0 && state.lua != null) state.lua.Unref(LuaRegistry.Index, r);
            r = 0;
            GC.SuppressFinalize(this);
        }

        // Finalizers run on another thread: the reference is released by the state's next new handle.
        ~LuaVar()
        {
            if (r != 0) state.dead.Enqueue(r);
        }
    }

    public class LuaTable : LuaVar, IEnumerable<LuaTable.TablePair>
    {
        public struct TablePair
        {
            public object key;
            public object value;
        }

        internal LuaTable(LuaState s, int r) : base(s, r) { }

        public LuaTable(LuaState s) : base(s, NewTable(s)) { }

        static int NewTable(LuaState s)
        {
            s.lua.NewTable();
            return s.lua.Ref(LuaRegistry.Index);
        }

        public object this[string key]
        {
            get { return Get(key); }
            set { Set(key, value); }
        }

        public object this[int key]
        {
            get { return Get(key); }
            set { Set(key, value); }
        }

        // Lua holds no nil or NaN key: setting one throws here, as no C# frame may raise a Lua error.
        public object this[object key]
        {
            get { return Get(key); }
            set
            {
                if (key == null || (key is double && double.IsNaN((double)key)) || (key is float && float.IsNaN((float)key)))
                    throw new ArgumentException("table index is nil or NaN");
                Set(key, value);
            }
        }

        object Get(object key)
        {
            KLua L = state.lua;
            push(L);
            LuaObject.pushValue(state.L, key);
            L.RawGet(-2);
            object v = LuaObject.toVar(L, state, -1);
            L.Pop(2);
            return v;
        }

        void Set(object key, object value)
        {
            KLua L = state.lua;
            push(L);
            LuaObject.pushValue(state.L, key);
            LuaObject.pushValue(state.L, value);
            L.RawSet(-3);
            L.Pop(1);
        }

        public int length()
        {
            KLua L = state.lua;
            push(L);
            int n = L.RawLen(-1);
            L.Pop(1);
            return n;
        }

        // The sequence 1..length() in order, then the other entries.
        public IEnumerator<TablePair> GetEnumerator()
        {
            var list = new List<TablePair>();
            KLua L = state.lua;
            push(L);
            int t = L.GetTop(), n = L.RawLen(t);
            for (int i = 1; i <= n; i++)
            {
                if (L.RawGetInteger(t, i) != LuaType.Nil)
                    list.Add(new TablePair { key = (long)i, value = LuaObject.toVar(L, state, -1) });
                L.Pop(1);
            }
            L.PushNil();
            while (L.Next(t))
            {
                long k = L.IsInteger(-2) ? L.ToInteger(-2) : 0;
                if (k < 1 || k > n) list.Add(new TablePair { key = LuaObject.toVar(L, state, -2), value = LuaObject.toVar(L, state, -1) });
                L.Pop(1);
            }
            L.Pop(1);
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class LuaFunction : LuaVar
    {
        internal LuaFunction(LuaState s, int r) : base(s, r) { }

        // Calls it protected; the first result, or null when the state is gone or it failed (logged).
        public object call(params object[] args)
        {
            KLua L = state.lua;
            if (L == null) return null;
            if (args == null) args = new object[0];
            L.CheckStack(args.Length + 4);
            int err = LuaObject.pushTry(state.L);
            push(L);
            foreach (object a in args) LuaObject.pushValue(state.L, a);
            return state.pcall1(args.Length, err);
        }
    }

    // The one handle on a Lua function turned into C# delegates; d is the delegate made from it.
    public class LuaDelegate : LuaFunction
    {
        public Delegate d;

        internal LuaDelegate(LuaState s, int r) : base(s, r) { }

        // Calls the function on the nargs values above the handler at err; results from err + 1.
        public bool pcall(int nargs, int err)
        {
            KLua L = state.lua;
            if (L == null) return false;
            push(L);
            L.Insert(err + 1);
            if (L.PCall(nargs, -1, err) == LuaStatus.OK) return true;
            LuaState.logError(L.ToString(-1, false));
            L.SetTop(err);
            return false;
        }
    }
}
