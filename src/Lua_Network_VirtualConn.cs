/*
 * Exposes Network.VirtualConn to Lua: a constructor that takes two Lua tables, a Fastway.Conn and
 * a Lua function, the methods Send, Process and Close, and a read-only Closed property. Each
 * function reads its arguments from stack slot 2 onward, calls the C# member, pushes true and any
 * result, and hands exceptions to error(l,e).
 */
using System;
using SLua;
using LuaInterface;

public class Lua_Network_VirtualConn : LuaObject {
	//<summary>
	//构造函数 Network.VirtualConn(LuaTable protoIn, LuaTable protoOut, Fastway.Conn c, LuaFunction process)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			Network.VirtualConn o;
			SLua.LuaTable a1;
			checkType(l,2,out a1);
			SLua.LuaTable a2;
			checkType(l,3,out a2);
			Fastway.Conn a3;
			// The generic form of checkType reads slot 4 as a Fastway.Conn object. The two tables
			// and the function come from slots 2, 3 and 5, in the order of the constructor's
			// parameters.
			checkType<Fastway.Conn>(l,4,out a3);
			SLua.LuaFunction a4;
			checkType(l,5,out a4);
			o=new Network.VirtualConn(a1,a2,a3,a4);
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 Network.VirtualConn.Send(string key, LuaTable data)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Send(IntPtr l) {
		try {
			Network.VirtualConn self=(Network.VirtualConn)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			SLua.LuaTable a2;
			checkType(l,3,out a2);
			self.Send(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 Network.VirtualConn.Process()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Process(IntPtr l) {
		try {
			Network.VirtualConn self=(Network.VirtualConn)checkSelf(l);
			self.Process();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 Network.VirtualConn.Close()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Close(IntPtr l) {
		try {
			Network.VirtualConn self=(Network.VirtualConn)checkSelf(l);
			self.Close();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//get: Network.VirtualConn.Closed
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Closed(IntPtr l) {
		try {
			Network.VirtualConn self=(Network.VirtualConn)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Closed);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"Network.VirtualConn");
		addMember(l,Send);
		addMember(l,Process);
		addMember(l,Close);
		// The null setter leaves Closed read-only from Lua, and true makes it an instance
		// property.
		addMember(l,"Closed",get_Closed,null,true);
		createTypeMetatable(l,constructor,typeof(Network.VirtualConn));
	}
}
