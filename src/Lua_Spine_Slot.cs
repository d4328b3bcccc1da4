/*
 * Exposes Spine.Slot to Lua through SLua: each static function is a Lua C callback that reads its
 * arguments from the Lua stack, calls the matching Slot member or extension method, and pushes the
 * results back. Each callback pushes true first as a success flag, then any result, and returns
 * how many values it pushed. A thrown exception goes to error instead. reg must run for a Lua
 * state to build the Spine.Slot type table that binds these callbacks to Lua names.
 */
using System;
using SLua;
using LuaInterface;
using Spine;
using UnityEngine;

using Spine.Unity;



/// <summary>
/// Holds only static callbacks and an empty constructor, and keeps no state between calls, so each
/// callback depends only on the Lua stack it is given.
/// </summary>
public class Lua_Spine_Slot : LuaObject {
    public Lua_Spine_Slot() {
    }
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l){
		try {
			Spine.Slot o;
			// Arguments are read from index 2 onward, and index 1 is not read here; indexes 2 and
			// 3 must hold a SlotData and a Bone in that order.
			checkType<Spine.SlotData>(l,2,out Spine.SlotData a1);
			checkType<Spine.Bone>(l,3,out Spine.Bone a2);
			o=new Spine.Slot(a1,a2);
			pushValue(l,true);
			// Two values go back, true and then the new Slot, which is why this callback returns
			// 2.
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetToSetupPose(IntPtr l) {
		try {
			// checkSelf takes the Slot from argument 1, which is the receiver Lua's colon call
			// syntax passes; only the success flag is returned.
			Spine.Slot self=(Spine.Slot)checkSelf(l);
			self.SetToSetupPose();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetColor(IntPtr l) {
		try {
			// argc is the number of values on the stack, and matchType uses it together with
			// argument 2 to pick an overload.
			int argc = LuaDLL.lua_gettop(l);
			// The Color32 form is tested before the Color form, so a value that matches both takes
			// this branch; each branch calls the Spine.Unity extension with the converted colour.
			if(matchType(l,argc,2,typeof(UnityEngine.Color32))){
				Spine.Slot self=(Spine.Slot)checkSelf(l);
				checkValueType(l,2,out UnityEngine.Color32 a1);
				Spine.Unity.SkeletonExtensions.SetColor(self,a1);
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(UnityEngine.Color))){
				Spine.Slot self=(Spine.Slot)checkSelf(l);
				// Color is read with checkType, while Color32 above used checkValueType; either
				// way argument 2 becomes the struct passed to SetColor.
				checkType(l,2,out UnityEngine.Color a1);
				Spine.Unity.SkeletonExtensions.SetColor(self,a1);
				pushValue(l,true);
				return 1;
			}
			// When neither overload matches, no exception is raised: Lua gets two values, false
			// and a message, and the slot is left unchanged.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetColorToSetupPose(IntPtr l) {
		try {
			Spine.Slot self=(Spine.Slot)checkSelf(l);
			// Unlike SetColor, the two setup-pose helpers come from Spine.SkeletonExtensions and
			// not from the Spine.Unity class.
			Spine.SkeletonExtensions.SetColorToSetupPose(self);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetAttachmentToSetupPose(IntPtr l) {
		try {
			Spine.Slot self=(Spine.Slot)checkSelf(l);
			Spine.SkeletonExtensions.SetAttachmentToSetupPose(self);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Data(IntPtr l) {
		try {
			Spine.Slot self=(Spine.Slot)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Data);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Bone(IntPtr l) {
		try {
			Spine.Slot self=(Spine.Slot)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Bone);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Skeleton(IntPtr l) {
		try {
			Spine.Slot self=(Spine.Slot)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Skeleton);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_R(IntPtr l) {
		try {
			Spine.Slot self=(Spine.Slot)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.R);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_R(IntPtr l) {
		try {
			Spine.Slot self=(Spine.Slot)checkSelf(l);
			float v;
			// The R, G, B and A setters all read a float from argument 2 and store it as given,
			// with no clamping here, so any float Lua passes reaches the slot.
			checkType(l,2,out v);
			self.R=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_G(IntPtr l) {
		try {
			Spine.Slot self=(Spine.Slot)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.G);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_G(IntPtr l) {
		try {
			Spine.Slot self=(Spine.Slot)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.G=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_B(IntPtr l) {
		try {
			Spine.Slot self=(Spine.Slot)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.B);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_B(IntPtr l) {
		try {
			Spine.Slot self=(Spine.Slot)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.B=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_A(IntPtr l) {
		try {
			Spine.Slot self=(Spine.Slot)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.A);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_A(IntPtr l) {
		try {
			Spine.Slot self=(Spine.Slot)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.A=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Attachment(IntPtr l) {
		try {
			Spine.Slot self=(Spine.Slot)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Attachment);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Attachment(IntPtr l) {
		try {
			Spine.Slot self=(Spine.Slot)checkSelf(l);
			Spine.Attachment v;
			checkType<Spine.Attachment>(l,2,out v);
			self.Attachment=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_AttachmentTime(IntPtr l) {
		try {
			Spine.Slot self=(Spine.Slot)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.AttachmentTime);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_AttachmentTime(IntPtr l) {
		try {
			Spine.Slot self=(Spine.Slot)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.AttachmentTime=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_AttachmentVertices(IntPtr l) {
		try {
			Spine.Slot self=(Spine.Slot)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.AttachmentVertices);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_AttachmentVertices(IntPtr l) {
		try {
			Spine.Slot self=(Spine.Slot)checkSelf(l);
			Spine.ExposedList<System.Single> v;
			checkType<Spine.ExposedList<System.Single>>(l,2,out v);
			self.AttachmentVertices=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		// getTypeTable opens the table for the Lua name Spine.Slot. Every addMember call must come
		// before createTypeMetatable, which builds the metatable from the table filled here.
		getTypeTable(l,"Spine.Slot");
		addMember(l,SetToSetupPose);
		addMember(l,SetColor);
		addMember(l,SetColorToSetupPose);
		addMember(l,SetAttachmentToSetupPose);
		// Data, Bone and Skeleton are given a null setter, so Lua can read them but has no setter
		// to assign through; the remaining properties get both.
		addMember(l,"Data",get_Data,null,true);
		addMember(l,"Bone",get_Bone,null,true);
		addMember(l,"Skeleton",get_Skeleton,null,true);
		addMember(l,"R",get_R,set_R,true);
		addMember(l,"G",get_G,set_G,true);
		addMember(l,"B",get_B,set_B,true);
		addMember(l,"A",get_A,set_A,true);
		addMember(l,"Attachment",get_Attachment,set_Attachment,true);
		addMember(l,"AttachmentTime",get_AttachmentTime,set_AttachmentTime,true);
		addMember(l,"AttachmentVertices",get_AttachmentVertices,set_AttachmentVertices,true);
		// Passing constructor here lets Lua scripts create a Slot from a SlotData and a Bone.
		createTypeMetatable(l,constructor, typeof(Spine.Slot));
	}
}
