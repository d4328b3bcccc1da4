/*
 * Exposes the Pendant component to Lua through SLua. Each static wrapper reads the target object
 * from Lua stack slot 1 and any argument from slot 2, then calls the matching Pendant member. It
 * pushes true as a success flag, followed by any result, and returns how many values it pushed.
 * The wrappers become reachable from Lua only after reg has run against a Lua state. reg builds
 * the "Pendant" type table, attaches three methods and four get/set properties, and closes the
 * metatable with MonoBehaviour as its base.
 */
using System;
using SLua;
using LuaInterface;

public class Lua_Pendant : LuaObject
{
	public Lua_Pendant()
	{ }

	//<summary>
	//导出函数 Pendant.setLayer(int layer)
	//</summary> 
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int setLayer(IntPtr l)
	{
		// Any exception from reading the arguments or from the Pendant call is caught here and
		// passed to error, whose result is returned, so no exception leaves this callback.
		try
		{
			Pendant self = (Pendant)checkSelf(l);
			System.Int32 a1;
			checkType(l, 2, out a1);
			self.setLayer(a1);
			pushValue(l, true);
			// The return value tells Lua how many stack values to take; only the success flag is
			// returned because setLayer produces no result.
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	//<summary>
	//导出函数 Pendant.createpPendant()
	//</summary> 
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int createpPendant(IntPtr l)
	{
		try
		{
			Pendant self = (Pendant)checkSelf(l);
			self.createpPendant();
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	//<summary>
	//导出函数 Pendant.getHangingPointBoxPath(string hanging)
	//</summary> 
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int getHangingPointBoxPath(IntPtr l)
	{
		try
		{
			Pendant self = (Pendant)checkSelf(l);
			System.String a1;
			checkType(l, 2, out a1);
			var ret = self.getHangingPointBoxPath(a1);
			pushValue(l, true);
			pushValue(l, ret);
			// Lua receives two values: the success flag first, then the path string returned by
			// getHangingPointBoxPath.
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	//<summary>
	//get: Pendant.HangingPoint
	//</summary> 
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_HangingPoint(IntPtr l)
	{
		try
		{
			Pendant self = (Pendant)checkSelf(l);
			pushValue(l, true);
			pushValue(l, self.HangingPoint);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	//<summary>
	//set: Pendant.HangingPoint
	//</summary> 
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_HangingPoint(IntPtr l)
	{
		try
		{
			Pendant self = (Pendant)checkSelf(l);
			System.String[] v;
			// checkArray converts the Lua value in slot 2 into a string array, and that array is
			// then assigned to HangingPoint as a whole.
			checkArray(l, 2, out v);
			self.HangingPoint = v;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	//<summary>
	//get: Pendant.PendantBox
	//</summary> 
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_PendantBox(IntPtr l)
	{
		try
		{
			Pendant self = (Pendant)checkSelf(l);
			pushValue(l, true);
			pushValue(l, self.PendantBox);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	//<summary>
	//set: Pendant.PendantBox
	//</summary> 
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_PendantBox(IntPtr l)
	{
		try
		{
			Pendant self = (Pendant)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l, 2, out v);
			self.PendantBox = v;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	//<summary>
	//get: Pendant.Pendants
	//</summary> 
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_Pendants(IntPtr l)
	{
		try
		{
			Pendant self = (Pendant)checkSelf(l);
			pushValue(l, true);
			pushValue(l, self.Pendants);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	//<summary>
	//set: Pendant.Pendants
	//</summary> 
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_Pendants(IntPtr l)
	{
		try
		{
			Pendant self = (Pendant)checkSelf(l);
			UnityEngine.GameObject[] v;
			// As with HangingPoint, the Lua value in slot 2 becomes a GameObject array that is
			// assigned to Pendants in one step.
			checkArray(l, 2, out v);
			self.Pendants = v;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	//<summary>
	//get: Pendant.RoleRoot
	//</summary> 
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_RoleRoot(IntPtr l)
	{
		try
		{
			Pendant self = (Pendant)checkSelf(l);
			pushValue(l, true);
			pushValue(l, self.RoleRoot);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	//<summary>
	//set: Pendant.RoleRoot
	//</summary> 
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_RoleRoot(IntPtr l)
	{
		try
		{
			Pendant self = (Pendant)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l, 2, out v);
			self.RoleRoot = v;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	public static void reg(IntPtr l)
	{
		getTypeTable(l, "Pendant");
		addMember(l, setLayer);
		addMember(l, createpPendant);
		addMember(l, getHangingPointBoxPath);
		// Each property is registered with its Lua field name, its getter wrapper and its setter
		// wrapper, so reads and writes from Lua go through the wrappers above.
		addMember(l, "HangingPoint", get_HangingPoint, set_HangingPoint, true);
		addMember(l, "PendantBox", get_PendantBox, set_PendantBox, true);
		addMember(l, "Pendants", get_Pendants, set_Pendants, true);
		addMember(l, "RoleRoot", get_RoleRoot, set_RoleRoot, true);
		// Passing null as the constructor means Lua cannot create a Pendant by calling the type
		// table.
		createTypeMetatable(l,null,typeof(Pendant),typeof(UnityEngine.MonoBehaviour));
	}
}
