/*
 * Binds Spine.Animation for Lua through SLua, including a constructor so Lua scripts can create
 * new animations. Every wrapper follows one stack convention: the object is in slot 1 and the
 * arguments follow in declared order. Each wrapper pushes true before any result, and the count it
 * returns matches the number of values pushed. An extension method from Spine.SkeletonExtensions
 * is wrapped so that Lua calls it like an instance method. reg must run first to register
 * everything under "Spine.Animation".
 */
using System;
using SLua;
using LuaInterface;

public class Lua_Spine_Animation : SLua.LuaObject {
	public Lua_Spine_Animation() {}

	//<summary>
	//构造函数 Spine.Animation(string name, Spine.ExposedList`1[Spine.Timeline] timelines, float duration)
	//</summary> 
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int constructor(IntPtr l) {
		// Slot 1 is not read here; the name, the timeline list and the duration come from slots 2,
		// 3 and 4.
		try {
			Spine.Animation o;
			string a1;
			checkType(l,2,out a1);
			Spine.ExposedList<Spine.Timeline> a2;
			checkType<Spine.ExposedList<Spine.Timeline>>(l, 3, out a2);
			System.Single a3;
			checkType(l,4,out a3);
			o=new Spine.Animation(a1, a2, a3);
			pushValue(l, true);
			// The newly built Animation is pushed after the success flag, so the constructor
			// returns two values.
			pushValue(l, o);
			return 2;
		}
		catch (Exception e) {
			return error(l, e);
		}
	}

	//<summary>
	//导出函数 Spine.Animation.Apply(Spine.Skeleton skeleton, float lastTime, float time, bool loop, Spine.ExposedList`1[Spine.Event] events)
	//</summary> 
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Apply(IntPtr l) {
		try {
			Spine.Animation self=(Spine.Animation)checkSelf(l);
			Spine.Skeleton a1;
			// Slots 2 through 6 map in order to skeleton, lastTime, time, loop and events, and all
			// five are read before Apply is called.
			checkType<Spine.Skeleton>(l,2,out a1);
			System.Single a2;
			checkType(l,3,out a2);
			System.Single a3;
			checkType(l,4,out a3);
			System.Boolean a4;
			checkType(l,5,out a4);
			Spine.ExposedList<Spine.Event> a5;
			checkType<Spine.ExposedList<Spine.Event>>(l,6,out a5);
			self.Apply(a1,a2,a3,a4,a5);
			pushValue(l,true);
			return 1;
		}
		catch (Exception e) {
			return error(l, e);
		}
	}

	//<summary>
	//导出函数 Spine.Animation.Mix(Spine.Skeleton skeleton, float lastTime, float time, bool loop, Spine.ExposedList`1[Spine.Event] events, float alpha)
	//</summary> 
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Mix(IntPtr l) {
		try {
			Spine.Animation self=(Spine.Animation)checkSelf(l);
			Spine.Skeleton a1;
			checkType<Spine.Skeleton>(l,2,out a1);
			System.Single a2;
			checkType(l,3,out a2);
			System.Single a3;
			checkType(l,4,out a3);
			System.Boolean a4;
			checkType(l,5,out a4);
			Spine.ExposedList<Spine.Event> a5;
			checkType<Spine.ExposedList<Spine.Event>>(l,6,out a5);
			System.Single a6;
			// Mix reads the same five leading arguments as Apply, plus alpha from slot 7, which
			// shifts nothing else.
			checkType(l,7,out a6);
			self.Mix(a1,a2,a3,a4,a5,a6);
			pushValue(l,true);
			return 1;
		}
		catch (Exception e) {
			return error(l, e);
		}
	}

	//<summary>
	//导出函数 Spine.SkeletonExtensions.SetKeyedItemsToSetupPose(Spine.Animation this, Spine.Skeleton skeleton)
	//</summary> 
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetKeyedItemsToSetupPose(IntPtr l) {
		try {
			Spine.Animation self=(Spine.Animation)checkSelf(l);
			Spine.Skeleton a1;
			checkType<Spine.Skeleton>(l,2,out a1);
			// SetKeyedItemsToSetupPose is a static extension method, so self is passed explicitly
			// as its first argument, while Lua still calls it on the animation object.
			Spine.SkeletonExtensions.SetKeyedItemsToSetupPose(self,a1);
			pushValue(l,true);
			return 1;
		}
		catch (Exception e) {
			return error(l, e);
		}
	}

	//<summary>
	//get: Spine.Animation.Name
	//</summary> 
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_Name(IntPtr l) {
		try {
			Spine.Animation self=(Spine.Animation)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Name);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//<summary>
	//get: Spine.Animation.Timelines
	//</summary> 
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_Timelines(IntPtr l) {
		try {
			Spine.Animation self=(Spine.Animation)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Timelines);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//<summary>
	//set: Spine.Animation.Timelines
	//</summary> 
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_Timelines(IntPtr l) {
		try {
			Spine.Animation self=(Spine.Animation)checkSelf(l);
			Spine.ExposedList<Spine.Timeline> v;
			// The list read from Lua replaces the Timelines reference itself rather than being
			// merged into the existing list.
			checkType<Spine.ExposedList<Spine.Timeline>>(l,2,out v);
			self.Timelines=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//<summary>
	//get: Spine.Animation.Duration
	//</summary> 
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_Duration(IntPtr l) {
		try {
			Spine.Animation self=(Spine.Animation)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Duration);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	//<summary>
	//set: Spine.Animation.Duration
	//</summary> 
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_Duration(IntPtr l) {
		try {
			Spine.Animation self=(Spine.Animation)checkSelf(l);
			System.Single v;
			// The duration arrives as a Lua number and is read into a float before it is assigned.
			checkType(l,2,out v);
			self.Duration=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	public static void reg(IntPtr l) {
		getTypeTable(l,"Spine.Animation");
		addMember(l,Apply);
		addMember(l,Mix);
		addMember(l,SetKeyedItemsToSetupPose);
		// Name is registered with a null setter, so Lua can read it but has no wrapper for
		// assigning it.
		addMember(l,"Name",get_Name,null,true);
		addMember(l,"Timelines",get_Timelines,set_Timelines,true);
		addMember(l,"Duration",get_Duration,set_Duration,true);
		// Here the constructor wrapper is supplied so that Lua can create instances, and no base
		// type is passed, unlike the Pendant binding.
		createTypeMetatable(l,constructor, typeof(Spine.Animation));
	}
}
