/*
 * Exposes the string members dataField and startsWith of Spine's SpineAttributeBase to Lua through
 * SLua. Getters push a true status flag and then the value, returning 2. Setters read the new
 * value from stack slot 2 and push only the flag. reg binds both members and builds the type's
 * metatable.
 */
using System;
using SLua;
using LuaInterface;
using Spine.Unity;
public class Lua_Spine_Unity_SpineAttributeBase : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_dataField(IntPtr l) {
		try {
			SpineAttributeBase self=(SpineAttributeBase)checkSelf(l);
			pushValue(l,true);
			// The returned count of 2 covers the flag and the value.
			pushValue(l,self.dataField);
			return 2;
		}
		catch(Exception e) {
			// Any exception from checkSelf or the property access is passed to error rather than
			// escaping into native Lua code.
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_dataField(IntPtr l) {
		try {
			SpineAttributeBase self=(SpineAttributeBase)checkSelf(l);
			System.String v;
			// Slot 1 holds the instance and slot 2 holds the assigned value.
			checkType(l,2,out v);
			self.dataField=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_startsWith(IntPtr l) {
		try {
			SpineAttributeBase self=(SpineAttributeBase)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.startsWith);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_startsWith(IntPtr l) {
		try {
			SpineAttributeBase self=(SpineAttributeBase)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.startsWith=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	public static void reg(IntPtr l) {
		getTypeTable(l,"Spine.Unity.SpineAttributeBase");
		addMember(l,"dataField",get_dataField,set_dataField,true);
		addMember(l,"startsWith",get_startsWith,set_startsWith,true);
		// The base type is given as UnityEngine.PropertyAttribute.
		createTypeMetatable(l,null, typeof(SpineAttributeBase),typeof(UnityEngine.PropertyAttribute));
	}
}
