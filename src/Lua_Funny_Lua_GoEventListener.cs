/*
 * Exposes a MonoBehaviour event-listener type to Lua through SLua as a set of static C functions.
 * reg builds the Lua type table: it registers the static Get_s lookup and fourteen callback
 * properties, then creates a metatable with no Lua constructor and MonoBehaviour as the parent
 * type. Lua gets an instance only through Get_s, which takes a Transform or a GameObject. Lua then
 * assigns functions to its callback fields through the set_ wrappers. Every wrapper returns the
 * number of values it pushed, and the first value is the success flag.
 */
using System;
using UnityEngine;

public class Lua_Funny_Lua_GoEventListener : SLua.LuaObject
{
	public Lua_Funny_Lua_GoEventListener() : base()
	{
	}

	/// <summary>
	/// Overload dispatcher for the static Get: it inspects the Lua argument at index 1 and picks
	/// the matching C# overload at runtime.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int Get_s(System.IntPtr l)
	{
		try
		{
			// Argument count on the Lua stack, which matchType needs in order to test whether
			// index 1 fits a given type.
			int argc = LuaInterface.LuaDLL.lua_gettop(l);
			// The Transform overload is tested before the GameObject one, so a value that matches
			// Transform never reaches the second branch.
			if (SLua.LuaObject.matchType(l, argc, 1, typeof(Transform)))
			{
				UnityEngine.Transform arg0;
				SLua.LuaObject.checkType<UnityEngine.Transform>(l, 1, out arg0);
				var ret = Funny.Lua.GoEventListener.Get(arg0);
				// The success flag is pushed before the result, and the return of 2 tells Lua to
				// read both values.
				SLua.LuaObject.pushValue(l, true);
				SLua.LuaObject.pushValue(l, ret);
				return 2;
			}
			else if (SLua.LuaObject.matchType(l, argc, 1, typeof(UnityEngine.GameObject)))
			{
				UnityEngine.GameObject arg0;
				SLua.LuaObject.checkType<UnityEngine.GameObject>(l, 1, out arg0);
				var ret = Funny.Lua.GoEventListener.Get(arg0);
				SLua.LuaObject.pushValue(l, true);
				SLua.LuaObject.pushValue(l, ret);
				return 2;
			}
			// Neither overload matched: false is pushed with a message string, still as two
			// values, so Lua sees a failed call instead of an exception.
			SLua.LuaObject.pushValue(l, false);
			LuaInterface.LuaDLL.lua_pushstring(l, "No matched override function to call");
			return 2;
		}
		catch (Exception e)
		{
			// Any exception is handed to SLua.LuaObject.error, and its return value becomes this
			// function's result count.
			return SLua.LuaObject.error(l, e);
		}
	}

	/// <summary>
	/// Setter for onFixedUpdate. The receiver comes from checkSelf and the Lua value from stack
	/// index 2. The later set_ methods repeat this shape for their own fields.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int set_onFixedUpdate(System.IntPtr l)
	{
		try
		{
			Funny.Lua.GoEventListener self = (Funny.Lua.GoEventListener)SLua.LuaObject.checkSelf(l);
			Funny.Lua.GoEventListener.VoidDelegate v;
			// op selects the kind of update: 0 replaces the delegate, 1 appends it with +=, and 2
			// removes it with -=. For example, op 1 on a field that already holds one handler
			// leaves two handlers chained.
			int op = SLua.LuaDelegation.checkDelegate(l,2,out v);
			// An op other than 0, 1 or 2 leaves the field unchanged, but true is still pushed
			// below.
			if(op==0) self.onFixedUpdate = v;
			else if(op==1) self.onFixedUpdate += v;
			else if(op==2) self.onFixedUpdate -= v;
			// Setters report only the success flag, so they return a count of 1.
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(Exception e)
		{
			return SLua.LuaObject.error(l,e);
		}
	}

	/// <summary>
	/// Same assign/append/remove handling as set_onFixedUpdate, applied to onUpdate.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int set_onUpdate(System.IntPtr l)
	{
		try
		{
			Funny.Lua.GoEventListener self = (Funny.Lua.GoEventListener)SLua.LuaObject.checkSelf(l);
			Funny.Lua.GoEventListener.VoidDelegate v;
			int op = SLua.LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.onUpdate = v;
			else if(op==1) self.onUpdate += v;
			else if(op==2) self.onUpdate -= v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(Exception e)
		{
			return SLua.LuaObject.error(l,e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int set_onLateUpdate(System.IntPtr l)
	{
		try
		{
			Funny.Lua.GoEventListener self = (Funny.Lua.GoEventListener)SLua.LuaObject.checkSelf(l);
			Funny.Lua.GoEventListener.VoidDelegate v;
			int op = SLua.LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.onLateUpdate = v;
			else if(op==1) self.onLateUpdate += v;
			else if(op==2) self.onLateUpdate -= v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(Exception e)
		{
			return SLua.LuaObject.error(l,e);
		}
	}

	/// <summary>
	/// Same pattern as the other setters, here for the start field, which also uses VoidDelegate.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int set_start(System.IntPtr l)
	{
		try
		{
			Funny.Lua.GoEventListener self = (Funny.Lua.GoEventListener)SLua.LuaObject.checkSelf(l);
			Funny.Lua.GoEventListener.VoidDelegate v;
			int op = SLua.LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.start = v;
			else if(op==1) self.start += v;
			else if(op==2) self.start -= v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(Exception e)
		{
			return SLua.LuaObject.error(l,e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int set_onPreCull(System.IntPtr l)
	{
		try
		{
			Funny.Lua.GoEventListener self = (Funny.Lua.GoEventListener)SLua.LuaObject.checkSelf(l);
			Funny.Lua.GoEventListener.VoidDelegate v;
			int op = SLua.LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.onPreCull = v;
			else if(op==1) self.onPreCull += v;
			else if(op==2) self.onPreCull -= v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(Exception e)
		{
			return SLua.LuaObject.error(l,e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int set_onBecameVisible(System.IntPtr l)
	{
		try
		{
			Funny.Lua.GoEventListener self = (Funny.Lua.GoEventListener)SLua.LuaObject.checkSelf(l);
			Funny.Lua.GoEventListener.VoidDelegate v;
			int op = SLua.LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.onBecameVisible = v;
			else if(op==1) self.onBecameVisible += v;
			else if(op==2) self.onBecameVisible -= v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(Exception e)
		{
			return SLua.LuaObject.error(l,e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int set_onBecameInvisible(System.IntPtr l)
	{
		try
		{
			Funny.Lua.GoEventListener self = (Funny.Lua.GoEventListener)SLua.LuaObject.checkSelf(l);
			Funny.Lua.GoEventListener.VoidDelegate v;
			int op = SLua.LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.onBecameInvisible = v;
			else if(op==1) self.onBecameInvisible += v;
			else if(op==2) self.onBecameInvisible -= v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(Exception e)
		{
			return SLua.LuaObject.error(l,e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int set_onWillRenderObject(System.IntPtr l)
	{
		try
		{
			Funny.Lua.GoEventListener self = (Funny.Lua.GoEventListener)SLua.LuaObject.checkSelf(l);
			Funny.Lua.GoEventListener.VoidDelegate v;
			int op = SLua.LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.onWillRenderObject = v;
			else if(op==1) self.onWillRenderObject += v;
			else if(op==2) self.onWillRenderObject -= v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(Exception e)
		{
			return SLua.LuaObject.error(l,e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int set_onPreRender(System.IntPtr l)
	{
		try
		{
			Funny.Lua.GoEventListener self = (Funny.Lua.GoEventListener)SLua.LuaObject.checkSelf(l);
			Funny.Lua.GoEventListener.VoidDelegate v;
			int op = SLua.LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.onPreRender = v;
			else if(op==1) self.onPreRender += v;
			else if(op==2) self.onPreRender -= v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(Exception e)
		{
			return SLua.LuaObject.error(l,e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int set_onRenderImage(System.IntPtr l)
	{
		try
		{
			Funny.Lua.GoEventListener self = (Funny.Lua.GoEventListener)SLua.LuaObject.checkSelf(l);
			// Unlike the neighbouring setters, onRenderImage takes a RenderTextureDelegate, so
			// checkDelegate converts the Lua function to that delegate type instead of
			// VoidDelegate.
			Funny.Lua.GoEventListener.RenderTextureDelegate v;
			int op = SLua.LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.onRenderImage = v;
			else if(op==1) self.onRenderImage += v;
			else if(op==2) self.onRenderImage -= v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(Exception e)
		{
			return SLua.LuaObject.error(l,e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int set_onPostRender(System.IntPtr l)
	{
		try
		{
			Funny.Lua.GoEventListener self = (Funny.Lua.GoEventListener)SLua.LuaObject.checkSelf(l);
			Funny.Lua.GoEventListener.VoidDelegate v;
			int op = SLua.LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.onPostRender = v;
			else if(op==1) self.onPostRender += v;
			else if(op==2) self.onPostRender -= v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(Exception e)
		{
			return SLua.LuaObject.error(l,e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int set_onRenderObject(System.IntPtr l)
	{
		try
		{
			Funny.Lua.GoEventListener self = (Funny.Lua.GoEventListener)SLua.LuaObject.checkSelf(l);
			Funny.Lua.GoEventListener.VoidDelegate v;
			int op = SLua.LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.onRenderObject = v;
			else if(op==1) self.onRenderObject += v;
			else if(op==2) self.onRenderObject -= v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(Exception e)
		{
			return SLua.LuaObject.error(l,e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int set_onGUI(System.IntPtr l)
	{
		try
		{
			Funny.Lua.GoEventListener self = (Funny.Lua.GoEventListener)SLua.LuaObject.checkSelf(l);
			Funny.Lua.GoEventListener.VoidDelegate v;
			int op = SLua.LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.onGUI = v;
			else if(op==1) self.onGUI += v;
			else if(op==2) self.onGUI -= v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(Exception e)
		{
			return SLua.LuaObject.error(l,e);
		}
	}

	/// <summary>
	/// Last of the callback setters. It follows the same op handling, for onDrawGizmos.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int set_onDrawGizmos(System.IntPtr l)
	{
		try
		{
			Funny.Lua.GoEventListener self = (Funny.Lua.GoEventListener)SLua.LuaObject.checkSelf(l);
			Funny.Lua.GoEventListener.VoidDelegate v;
			int op = SLua.LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.onDrawGizmos = v;
			else if(op==1) self.onDrawGizmos += v;
			else if(op==2) self.onDrawGizmos -= v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(Exception e)
		{
			return SLua.LuaObject.error(l,e);
		}
	}

	/// <summary>
	/// Registers everything in this class with the Lua state. It must start with getTypeTable and
	/// end with createTypeMetatable so that the addMember calls in between land in the right table.
	/// </summary>
	public static void reg(System.IntPtr l)
	{
		SLua.LuaObject.getTypeTable(l,"Funny.Lua.GoEventListener");
		// Get_s is added without an explicit name, unlike the property members that follow.
		SLua.LuaObject.addMember(l,new LuaInterface.LuaCSFunction(Get_s));
		// Each callback is registered with a null getter and only a setter, so Lua can assign
		// these fields but has no getter wrapper to read them back.
		SLua.LuaObject.addMember(l,"onFixedUpdate",null,new LuaInterface.LuaCSFunction(set_onFixedUpdate),true);
		SLua.LuaObject.addMember(l,"onUpdate",null,new LuaInterface.LuaCSFunction(set_onUpdate),true);
		SLua.LuaObject.addMember(l,"onLateUpdate",null,new LuaInterface.LuaCSFunction(set_onLateUpdate),true);
		SLua.LuaObject.addMember(l,"start",null,new LuaInterface.LuaCSFunction(set_start),true);
		SLua.LuaObject.addMember(l,"onPreCull",null,new LuaInterface.LuaCSFunction(set_onPreCull),true);
		SLua.LuaObject.addMember(l,"onBecameVisible",null,new LuaInterface.LuaCSFunction(set_onBecameVisible),true);
		SLua.LuaObject.addMember(l,"onBecameInvisible",null,new LuaInterface.LuaCSFunction(set_onBecameInvisible),true);
		SLua.LuaObject.addMember(l,"onWillRenderObject",null,new LuaInterface.LuaCSFunction(set_onWillRenderObject),true);
		SLua.LuaObject.addMember(l,"onPreRender",null,new LuaInterface.LuaCSFunction(set_onPreRender),true);
		SLua.LuaObject.addMember(l,"onRenderImage",null,new LuaInterface.LuaCSFunction(set_onRenderImage),true);
		SLua.LuaObject.addMember(l,"onPostRender",null,new LuaInterface.LuaCSFunction(set_onPostRender),true);
		SLua.LuaObject.addMember(l,"onRenderObject",null,new LuaInterface.LuaCSFunction(set_onRenderObject),true);
		SLua.LuaObject.addMember(l,"onGUI",null,new LuaInterface.LuaCSFunction(set_onGUI),true);
		SLua.LuaObject.addMember(l,"onDrawGizmos",null,new LuaInterface.LuaCSFunction(set_onDrawGizmos),true);
		// The null constructor argument means Lua cannot create this type directly.
		// UnityEngine.MonoBehaviour is passed as the parent type of the metatable.
		SLua.LuaObject.createTypeMetatable(l,null, typeof(Funny.Lua.GoEventListener),typeof(UnityEngine.MonoBehaviour));
	}
}
