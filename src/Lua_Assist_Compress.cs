/*
 * Exposes Assist.Compress's static zip helpers and its static over flag to Lua scripts. Each
 * wrapper reads its arguments from the Lua stack, calls the C# member, then pushes true and any
 * result. A return of one value means plain success, and two values carry a result after the flag.
 * Any exception is passed to error rather than escaping into the native caller. reg must run
 * against a Lua state to build the Assist.Compress type table before scripts can reach these
 * functions.
 */
using System;
using SLua;
using LuaInterface;

public class Lua_Assist_Compress : LuaObject {
	//<summary>
	//构造函数 Assist.Compress()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			Assist.Compress o;
			o=new Assist.Compress();
			// The true flag is pushed before the new object, and returning 2 hands both to the Lua
			// caller.
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 static Assist.Compress.Zip(string zipPath, string directory)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Zip_s(IntPtr l) {
		try {
			System.String a1;
			// Static wrappers read from slot 1 because no self object sits on the stack.
			checkType(l,1,out a1);
			System.String a2;
			checkType(l,2,out a2);
			Assist.Compress.Zip(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 static Assist.Compress.Unzip(string zipPath, string dir)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Unzip_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			System.String a2;
			checkType(l,2,out a2);
			Assist.Compress.Unzip(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 static Assist.Compress.UnzipByBytes(UnityEngine.WWW www, string dir)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UnzipByBytes_s(IntPtr l) {
		try {
			UnityEngine.WWW a1;
			checkType<UnityEngine.WWW>(l,1,out a1);
			System.String a2;
			checkType(l,2,out a2);
			Assist.Compress.UnzipByBytes(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//get: Assist.Compress.over
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_over(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Assist.Compress.over);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//set: Assist.Compress.over
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_over(IntPtr l) {
		try {
			System.Boolean v;
			// The new value is at slot 2, and it replaces the static flag for every user of
			// Assist.Compress, not for one instance.
			checkType(l,2,out v);
			Assist.Compress.over=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"Assist.Compress");
		addMember(l,Zip_s);
		addMember(l,Unzip_s);
		addMember(l,UnzipByBytes_s);
		// The final false registers over as a static property, which matches get_over and
		// set_over, since neither calls checkSelf.
		addMember(l,"over",get_over,set_over,false);
		createTypeMetatable(l,constructor,typeof(Assist.Compress));
	}
}
