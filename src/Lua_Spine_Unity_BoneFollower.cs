/*
 * Exposes the Spine.Unity.BoneFollower component to Lua through SLua, binding four of its methods
 * and nine of its fields or properties as Lua callbacks. Each callback takes the component from
 * argument 1 and reads any new value from argument 2. It then forwards to the component and pushes
 * true as a success flag before any result; exceptions go to error instead. reg builds the
 * Spine.Unity.BoneFollower type table with MonoBehaviour as its base type and no constructor.
 */
using System;
using SLua;
using LuaInterface;
using Spine;
using Spine.Unity;
using UnityEngine;



/// <summary>
/// Like the Slot binding, this class keeps no state; all work happens in the static callbacks, each
/// of which returns the number of values it pushed.
/// </summary>
public class Lua_Spine_Unity_BoneFollower : LuaObject {
    public Lua_Spine_Unity_BoneFollower() {
    }
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Awake(IntPtr l) {
		try {
			Spine.Unity.BoneFollower self=(Spine.Unity.BoneFollower)checkSelf(l);
			// Unity calls Awake and LateUpdate on the component itself, so calling them from Lua
			// runs them again, in addition, at whatever point the script chooses.
			self.Awake();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int HandleRebuildRenderer(IntPtr l) {
		try {
			Spine.Unity.BoneFollower self=(Spine.Unity.BoneFollower)checkSelf(l);
			Spine.Unity.SkeletonRenderer a1;
			// The renderer is read from argument 2 and passed straight to the component's handler;
			// only the success flag comes back.
			checkType<Spine.Unity.SkeletonRenderer>(l,2,out a1);
			self.HandleRebuildRenderer(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Initialize(IntPtr l) {
		try {
			Spine.Unity.BoneFollower self=(Spine.Unity.BoneFollower)checkSelf(l);
			self.Initialize();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LateUpdate(IntPtr l) {
		try {
			Spine.Unity.BoneFollower self=(Spine.Unity.BoneFollower)checkSelf(l);
			self.LateUpdate();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_skeletonRenderer(IntPtr l) {
		try {
			Spine.Unity.BoneFollower self=(Spine.Unity.BoneFollower)checkSelf(l);
			pushValue(l,true);
			// skeletonRenderer in lower case and SkeletonRenderer in upper case are bound as two
			// separate Lua keys. Lua names are case sensitive, so each key reaches only its own
			// getter and setter.
			pushValue(l,self.skeletonRenderer);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_skeletonRenderer(IntPtr l) {
		try {
			Spine.Unity.BoneFollower self=(Spine.Unity.BoneFollower)checkSelf(l);
			Spine.Unity.SkeletonRenderer v;
			checkType<Spine.Unity.SkeletonRenderer>(l,2,out v);
			self.skeletonRenderer=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_boneName(IntPtr l) {
		try {
			Spine.Unity.BoneFollower self=(Spine.Unity.BoneFollower)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.boneName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_boneName(IntPtr l) {
		try {
			Spine.Unity.BoneFollower self=(Spine.Unity.BoneFollower)checkSelf(l);
			string v;
			// This callback only assigns the string to boneName and makes no further call on the
			// component.
			checkType(l,2,out v);
			self.boneName=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_followZPosition(IntPtr l) {
		try {
			Spine.Unity.BoneFollower self=(Spine.Unity.BoneFollower)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.followZPosition);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_followZPosition(IntPtr l) {
		try {
			Spine.Unity.BoneFollower self=(Spine.Unity.BoneFollower)checkSelf(l);
			bool v;
			// The flag setters read argument 2 as a Lua boolean and assign it directly.
			checkType(l,2,out v);
			self.followZPosition=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_followBoneRotation(IntPtr l) {
		try {
			Spine.Unity.BoneFollower self=(Spine.Unity.BoneFollower)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.followBoneRotation);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_followBoneRotation(IntPtr l) {
		try {
			Spine.Unity.BoneFollower self=(Spine.Unity.BoneFollower)checkSelf(l);
			bool v;
			checkType(l,2,out v);
			self.followBoneRotation=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_followSkeletonFlip(IntPtr l) {
		try {
			Spine.Unity.BoneFollower self=(Spine.Unity.BoneFollower)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.followSkeletonFlip);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_followSkeletonFlip(IntPtr l) {
		try {
			Spine.Unity.BoneFollower self=(Spine.Unity.BoneFollower)checkSelf(l);
			bool v;
			checkType(l,2,out v);
			self.followSkeletonFlip=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_initializeOnAwake(IntPtr l) {
		try {
			Spine.Unity.BoneFollower self=(Spine.Unity.BoneFollower)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.initializeOnAwake);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_initializeOnAwake(IntPtr l) {
		try {
			Spine.Unity.BoneFollower self=(Spine.Unity.BoneFollower)checkSelf(l);
			bool v;
			checkType(l,2,out v);
			self.initializeOnAwake=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_valid(IntPtr l) {
		try {
			Spine.Unity.BoneFollower self=(Spine.Unity.BoneFollower)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.valid);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_valid(IntPtr l) {
		try {
			Spine.Unity.BoneFollower self=(Spine.Unity.BoneFollower)checkSelf(l);
			bool v;
			checkType(l,2,out v);
			// valid is bound with a setter as well as a getter, so Lua scripts can both read it
			// and overwrite it directly.
			self.valid=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_bone(IntPtr l) {
		try {
			Spine.Unity.BoneFollower self=(Spine.Unity.BoneFollower)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.bone);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_bone(IntPtr l) {
		try {
			Spine.Unity.BoneFollower self=(Spine.Unity.BoneFollower)checkSelf(l);
			Spine.Bone v;
			checkType<Spine.Bone>(l,2,out v);
			// bone takes a Spine.Bone from argument 2 and is assigned separately from boneName;
			// this callback does nothing to keep the two in step.
			self.bone=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_SkeletonRenderer(IntPtr l) {
		try {
			Spine.Unity.BoneFollower self=(Spine.Unity.BoneFollower)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.SkeletonRenderer);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_SkeletonRenderer(IntPtr l) {
		try {
			Spine.Unity.BoneFollower self=(Spine.Unity.BoneFollower)checkSelf(l);
			Spine.Unity.SkeletonRenderer v;
			checkType<Spine.Unity.SkeletonRenderer>(l,2,out v);
			self.SkeletonRenderer=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		// Every member must be added between getTypeTable and createTypeMetatable, which builds
		// the metatable from the table filled here.
		getTypeTable(l,"Spine.Unity.BoneFollower");
		addMember(l,Awake);
		addMember(l,HandleRebuildRenderer);
		addMember(l,Initialize);
		addMember(l,LateUpdate);
		addMember(l,"skeletonRenderer",get_skeletonRenderer,set_skeletonRenderer,true);
		addMember(l,"boneName",get_boneName,set_boneName,true);
		addMember(l,"followZPosition",get_followZPosition,set_followZPosition,true);
		addMember(l,"followBoneRotation",get_followBoneRotation,set_followBoneRotation,true);
		addMember(l,"followSkeletonFlip",get_followSkeletonFlip,set_followSkeletonFlip,true);
		addMember(l,"initializeOnAwake",get_initializeOnAwake,set_initializeOnAwake,true);
		addMember(l,"valid",get_valid,set_valid,true);
		addMember(l,"bone",get_bone,set_bone,true);
		addMember(l,"SkeletonRenderer",get_SkeletonRenderer,set_SkeletonRenderer,true);
		// Passing null as the constructor gives Lua no constructor for BoneFollower, and
		// MonoBehaviour is given as its base type.
		createTypeMetatable(l,null, typeof(Spine.Unity.BoneFollower),typeof(UnityEngine.MonoBehaviour));
	}
}
