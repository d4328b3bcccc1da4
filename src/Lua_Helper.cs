/*
 * Binds the Helper type's static utilities and a constructor for Lua. Each static wrapper calls
 * straight through to Helper. Those with a result return the true flag and the value, and
 * OpenStore_s returns only the flag.
 */
using System;
using SLua;
using LuaInterface;

public class Lua_Helper : LuaObject {
	//<summary>
	//构造函数 Helper()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			Helper o;
			o=new Helper();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 static Helper.createTransArray(int length)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int createTransArray_s(IntPtr l) {
		try {
			System.Int32 a1;
			// length comes from slot 1 as an Int32 and is passed unchanged to createTransArray, so
			// any range handling is left to that method.
			checkType(l,1,out a1);
			var ret=Helper.createTransArray(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 static Helper.GetTimeZone()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetTimeZone_s(IntPtr l) {
		try {
			var ret=Helper.GetTimeZone();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 static Helper.OpenStore()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OpenStore_s(IntPtr l) {
		try {
			Helper.OpenStore();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"Helper");
		addMember(l,createTransArray_s);
		addMember(l,GetTimeZone_s);
		addMember(l,OpenStore_s);
		// Because the constructor is registered, scripts can also create Helper instances,
		// although every exported function here is static.
		createTypeMetatable(l,constructor,typeof(Helper));
	}
}
