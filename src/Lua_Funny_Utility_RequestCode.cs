/*
 * Exposes Funny.Utility.RequestCode's two static hashCode overloads to Lua as one function. That
 * function picks the overload from the number and types of the arguments it is given. A call that
 * fits neither overload gets false and a message instead of an error.
 */
using System;
using SLua;
using LuaInterface;

public class Lua_Funny_Utility_RequestCode : LuaObject {
	//<summary>
	//构造函数 Funny.Utility.RequestCode()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			Funny.Utility.RequestCode o;
			o=new Funny.Utility.RequestCode();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 static Funny.Utility.RequestCode.hashCode(string sign, string key, int uid, int time) | static Funny.Utility.RequestCode.hashCode(string str)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int hashCode_s(IntPtr l) {
		try {
			// With no self on the stack, argc is the argument count: a four-argument call gives 4
			// and a one-argument call gives 1.
			int argc=LuaDLL.lua_gettop(l);
			// The four-argument form is tried first. For example, hashCode_s("a","k",7,100)
			// matches here, while hashCode_s("a") fails this check and falls to the next branch.
			if(matchType(l,argc,1,typeof(System.String),typeof(System.String),typeof(System.Int32),typeof(System.Int32))){
				System.String a1;
				checkType(l,1,out a1);
				System.String a2;
				checkType(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				System.Int32 a4;
				checkType(l,4,out a4);
				var ret=Funny.Utility.RequestCode.hashCode(a1,a2,a3,a4);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(System.String))){
				System.String a1;
				checkType(l,1,out a1);
				var ret=Funny.Utility.RequestCode.hashCode(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			// When no overload matched, the function returns false and a message as two values
			// instead of raising.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"Funny.Utility.RequestCode");
		addMember(l,hashCode_s);
		createTypeMetatable(l,constructor,typeof(Funny.Utility.RequestCode));
	}
}
