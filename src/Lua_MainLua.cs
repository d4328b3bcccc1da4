/*
 * Gives Lua scripts Restart and GC on a MainLua component they already hold. reg passes no
 * constructor and names MonoBehaviour as the parent type, so MainLua objects are created as
 * components, as Program does with AddComponent.
 */
using System;
using SLua;
using LuaInterface;

public class Lua_MainLua : LuaObject {
	//<summary>
	//导出函数 MainLua.Restart()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Restart(IntPtr l) {
		try {
			MainLua self=(MainLua)checkSelf(l);
			self.Restart();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 MainLua.GC()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GC(IntPtr l) {
		try {
			MainLua self=(MainLua)checkSelf(l);
			self.GC();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"MainLua");
		addMember(l,Restart);
		addMember(l,GC);
		createTypeMetatable(l,null,typeof(MainLua),typeof(UnityEngine.MonoBehaviour));
	}
}
