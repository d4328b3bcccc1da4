/*
 * Exposes Network.NetworkStatus to Lua as five static Int32 values: Disconnected, Connected,
 * ConnectFailed, TryReconn and TryReconnFailed, each with a getter and a setter. The getters never
 * call checkSelf because the members belong to the type rather than to an instance. Each setter
 * writes the C# static member directly, so an assignment made in Lua changes the value that C#
 * code reads as well. As in the other bindings, each function pushes true before its result and
 * sends exceptions to error(l,e).
 */
using System;
using SLua;
using LuaInterface;

public class Lua_Network_NetworkStatus : LuaObject {
	//<summary>
	//构造函数 Network.NetworkStatus()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			Network.NetworkStatus o;
			// The new instance carries none of the members registered below, since all of them are
			// static and are reached through the type table.
			o=new Network.NetworkStatus();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//get: Network.NetworkStatus.Disconnected
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Disconnected(IntPtr l) {
		try {
			pushValue(l,true);
			// This reads the current static value, so an earlier assignment from either Lua or C#
			// shows up here.
			pushValue(l,Network.NetworkStatus.Disconnected);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//set: Network.NetworkStatus.Disconnected
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Disconnected(IntPtr l) {
		try {
			System.Int32 v;
			// Slot 1 holds the type table being assigned to, so the new value comes from slot 2.
			checkType(l,2,out v);
			Network.NetworkStatus.Disconnected=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//get: Network.NetworkStatus.Connected
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Connected(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Network.NetworkStatus.Connected);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//set: Network.NetworkStatus.Connected
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Connected(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			Network.NetworkStatus.Connected=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//get: Network.NetworkStatus.ConnectFailed
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ConnectFailed(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Network.NetworkStatus.ConnectFailed);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//set: Network.NetworkStatus.ConnectFailed
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ConnectFailed(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			Network.NetworkStatus.ConnectFailed=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//get: Network.NetworkStatus.TryReconn
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TryReconn(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Network.NetworkStatus.TryReconn);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//set: Network.NetworkStatus.TryReconn
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_TryReconn(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			Network.NetworkStatus.TryReconn=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//get: Network.NetworkStatus.TryReconnFailed
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TryReconnFailed(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Network.NetworkStatus.TryReconnFailed);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//set: Network.NetworkStatus.TryReconnFailed
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_TryReconnFailed(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			Network.NetworkStatus.TryReconnFailed=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// All five members get both a getter and a setter, so none of them is read-only from Lua.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"Network.NetworkStatus");
		// false registers each member as static on the type table, which matches getters and
		// setters that never read an instance.
		addMember(l,"Disconnected",get_Disconnected,set_Disconnected,false);
		addMember(l,"Connected",get_Connected,set_Connected,false);
		addMember(l,"ConnectFailed",get_ConnectFailed,set_ConnectFailed,false);
		addMember(l,"TryReconn",get_TryReconn,set_TryReconn,false);
		addMember(l,"TryReconnFailed",get_TryReconnFailed,set_TryReconnFailed,false);
		createTypeMetatable(l,constructor,typeof(Network.NetworkStatus));
	}
}
