/*
 * Exposes Network.Network to Lua through SLua: each static function reads the target object and
 * its arguments off the Lua stack, calls the matching C# member and returns how many values it
 * pushed, and reg puts the functions into the type's Lua table. On success a function first pushes
 * true and then any result, so Connect, Close, Dispose and set_Status return 1 and the others
 * return 2; any exception goes to error(l,e) instead.
 */
using System;
using SLua;
using LuaInterface;

public class Lua_Network_Network : LuaObject {
	//<summary>
	//构造函数 Network.Network()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			Network.Network o;
			o=new Network.Network();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 Network.Network.Connect(string host, int port)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Connect(IntPtr l) {
		try {
			// Slot 1 holds the instance the method was called on, so host is read from slot 2 and
			// port from slot 3.
			Network.Network self=(Network.Network)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.Int32 a2;
			checkType(l,3,out a2);
			self.Connect(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 Network.Network.Dail(LuaTable protoIn, LuaTable protoOut, uint remoteID, LuaFunction onProcess)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Dail(IntPtr l) {
		try {
			Network.Network self=(Network.Network)checkSelf(l);
			SLua.LuaTable a1;
			checkType(l,2,out a1);
			SLua.LuaTable a2;
			checkType(l,3,out a2);
			System.UInt32 a3;
			checkType(l,4,out a3);
			SLua.LuaFunction a4;
			checkType(l,5,out a4);
			// The value Dail returns becomes the second Lua result, after the success flag.
			var ret=self.Dail(a1,a2,a3,a4);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 Network.Network.Close(LuaFunction callback)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Close(IntPtr l) {
		try {
			Network.Network self=(Network.Network)checkSelf(l);
			SLua.LuaFunction a1;
			checkType(l,2,out a1);
			self.Close(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 Network.Network.Dispose()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Dispose(IntPtr l) {
		try {
			Network.Network self=(Network.Network)checkSelf(l);
			self.Dispose();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//get: Network.Network.Status
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Status(IntPtr l) {
		try {
			Network.Network self=(Network.Network)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Status);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//set: Network.Network.Status
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Status(IntPtr l) {
		try {
			Network.Network self=(Network.Network)checkSelf(l);
			System.Int32 v;
			// For an instance setter, slot 1 is the object and slot 2 is the value being assigned.
			checkType(l,2,out v);
			self.Status=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"Network.Network");
		addMember(l,Connect);
		addMember(l,Dail);
		addMember(l,Close);
		addMember(l,Dispose);
		// true registers Status as an instance property, read and written on an object, unlike the
		// members the NetworkStatus binding registers with false.
		addMember(l,"Status",get_Status,set_Status,true);
		// This comes after every addMember and attaches constructor, so calling the type from Lua
		// creates a Network.Network.
		createTypeMetatable(l,constructor,typeof(Network.Network));
	}
}
