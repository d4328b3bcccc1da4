/*
 * Binds a small helper type to Lua through SLua: a default constructor and a static IsNull that
 * takes a UnityEngine.Object and returns its result to Lua as a success flag plus a value.
 */
using System;
using UnityEngine;

public class Lua_Funny_Lua_UnityObject : SLua.LuaObject
{
	public Lua_Funny_Lua_UnityObject() : base()
	{
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int constructor(System.IntPtr l)
	{
		try
		{
			Funny.Lua.UnityObject o = new Funny.Lua.UnityObject();
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,o);
			return 2;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int IsNull_s(System.IntPtr l)
	{
		try
		{
			UnityEngine.Object o;
			// The argument is read from stack index 1 as a UnityEngine.Object, and a type mismatch
			// goes to the catch block.
			SLua.LuaObject.checkType<UnityEngine.Object>(l, 1, out o);
			var ret = Funny.Lua.UnityObject.IsNull(o);
			SLua.LuaObject.pushValue(l, true);
			SLua.LuaObject.pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}

	public static void reg(System.IntPtr l)
	{
		SLua.LuaObject.getTypeTable(l,"Funny.Lua.UnityObject");
		SLua.LuaObject.addMember(l,new LuaInterface.LuaCSFunction(IsNull_s));
		// Unlike the listener binding, this type passes a constructor, so Lua can create instances
		// directly.
		SLua.LuaObject.createTypeMetatable(l,new LuaInterface.LuaCSFunction(constructor), typeof(Funny.Lua.UnityObject));
	}
}
