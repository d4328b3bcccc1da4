/*
 * Binds Funny.Log.Log to Lua so scripts can construct an instance and call its configuration
 * methods on it. Every method wrapper takes the instance from stack slot 1 through checkSelf and
 * its arguments from slot 2 onward. It then calls the method and returns only the true flag, since
 * none of these methods hands a value back. Exceptions from reading arguments or from the methods
 * themselves go through error. reg registers the methods and the constructor under the name
 * Funny.Log.Log.
 */
using System;
using SLua;
using LuaInterface;

public class Lua_Funny_Log_Log : LuaObject {
	//<summary>
	//构造函数 Funny.Log.Log()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			Funny.Log.Log o;
			o=new Funny.Log.Log();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 Funny.Log.Log.InitWithAppId(string appId)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int InitWithAppId(IntPtr l) {
		try {
			// Methods are called with the instance as the first stack value, so self sits in slot
			// 1 and the first real argument in slot 2.
			Funny.Log.Log self=(Funny.Log.Log)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			self.InitWithAppId(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 Funny.Log.Log.ConfigDefault(string channel, string version, string user, long delay)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ConfigDefault(IntPtr l) {
		try {
			Funny.Log.Log self=(Funny.Log.Log)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.String a3;
			checkType(l,4,out a3);
			System.Int64 a4;
			// delay arrives at slot 5 because slot 1 holds self, and it is read as a 64-bit
			// integer before ConfigDefault runs.
			checkType(l,5,out a4);
			self.ConfigDefault(a1,a2,a3,a4);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 Funny.Log.Log.ConfigAutoQuitApplication(bool enable)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ConfigAutoQuitApplication(IntPtr l) {
		try {
			Funny.Log.Log self=(Funny.Log.Log)checkSelf(l);
			System.Boolean a1;
			checkType(l,2,out a1);
			self.ConfigAutoQuitApplication(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 Funny.Log.Log.EnableExceptionHandler()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int EnableExceptionHandler(IntPtr l) {
		try {
			Funny.Log.Log self=(Funny.Log.Log)checkSelf(l);
			self.EnableExceptionHandler();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"Funny.Log.Log");
		addMember(l,InitWithAppId);
		addMember(l,ConfigDefault);
		addMember(l,ConfigAutoQuitApplication);
		addMember(l,EnableExceptionHandler);
		createTypeMetatable(l,constructor,typeof(Funny.Log.Log));
	}
}
