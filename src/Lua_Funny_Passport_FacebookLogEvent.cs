/*
 * Exposes Funny.Passport.FacebookLogEvent's static calls and a constructor to Lua. The static
 * wrappers take no self and return only the true flag. Exceptions from them go through error.
 */
using System;
using SLua;
using LuaInterface;

public class Lua_Funny_Passport_FacebookLogEvent : LuaObject {
	//<summary>
	//构造函数 Funny.Passport.FacebookLogEvent()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			Funny.Passport.FacebookLogEvent o;
			o=new Funny.Passport.FacebookLogEvent();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 static Funny.Passport.FacebookLogEvent.Init()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Init_s(IntPtr l) {
		try {
			Funny.Passport.FacebookLogEvent.Init();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 static Funny.Passport.FacebookLogEvent.LogAppEvent(string logEvent, float valueToSum)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LogAppEvent_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			System.Single a2;
			// valueToSum is read as a Single, so the Lua number is narrowed to float precision
			// before LogAppEvent sees it.
			checkType(l,2,out a2);
			Funny.Passport.FacebookLogEvent.LogAppEvent(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"Funny.Passport.FacebookLogEvent");
		// Both functions are static, so scripts call them on the type table rather than on an
		// instance.
		addMember(l,Init_s);
		addMember(l,LogAppEvent_s);
		createTypeMetatable(l,constructor,typeof(Funny.Passport.FacebookLogEvent));
	}
}
