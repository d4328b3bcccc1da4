/*
 * Exposes MersenneTwister.MT19937 to Lua so a script can create a generator, seed it and draw
 * numbers from it. Seed accepts either one 64-bit value or an array of them and picks the overload
 * from the argument at slot 2. Each draw function takes no argument and returns the true flag
 * followed by the value the generator produces. Every wrapper works on the instance in slot 1, so
 * state stays with that generator.
 */
using System;
using SLua;
using LuaInterface;

public class Lua_MersenneTwister_MT19937 : LuaObject {
	//<summary>
	//构造函数 MersenneTwister.MT19937()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			MersenneTwister.MT19937 o;
			o=new MersenneTwister.MT19937();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 MersenneTwister.MT19937.Seed(ulong seed) | MersenneTwister.MT19937.Seed(ulong[] init_key)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Seed(IntPtr l) {
		try {
			int argc=LuaDLL.lua_gettop(l);
			// matchType starts at slot 2 because slot 1 holds self, and a single integer argument
			// selects the scalar Seed.
			if(matchType(l,argc,2,typeof(System.UInt64))){
				MersenneTwister.MT19937 self=(MersenneTwister.MT19937)checkSelf(l);
				System.UInt64 a1;
				checkType(l,2,out a1);
				self.Seed(a1);
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(System.UInt64[]))){
				MersenneTwister.MT19937 self=(MersenneTwister.MT19937)checkSelf(l);
				System.UInt64[] a1;
				// checkArray converts the Lua value at slot 2 into a UInt64 array for the init_key
				// overload.
				checkArray(l,2,out a1);
				self.Seed(a1);
				pushValue(l,true);
				return 1;
			}
			// Neither form matched, for example Seed called with a string, so the call returns
			// false and a message rather than raising.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 MersenneTwister.MT19937.UInt64()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UInt64(IntPtr l) {
		try {
			MersenneTwister.MT19937 self=(MersenneTwister.MT19937)checkSelf(l);
			// If pushValue hands this over as a Lua double, integers above 2^53 lose their low
			// bits; for example, 2^53+1 would reach the script as 2^53.
			var ret=self.UInt64();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 MersenneTwister.MT19937.Int63()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Int63(IntPtr l) {
		try {
			MersenneTwister.MT19937 self=(MersenneTwister.MT19937)checkSelf(l);
			var ret=self.Int63();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 MersenneTwister.MT19937.Real1()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Real1(IntPtr l) {
		try {
			MersenneTwister.MT19937 self=(MersenneTwister.MT19937)checkSelf(l);
			var ret=self.Real1();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 MersenneTwister.MT19937.Real2()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Real2(IntPtr l) {
		try {
			MersenneTwister.MT19937 self=(MersenneTwister.MT19937)checkSelf(l);
			var ret=self.Real2();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 MersenneTwister.MT19937.Real3()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Real3(IntPtr l) {
		try {
			MersenneTwister.MT19937 self=(MersenneTwister.MT19937)checkSelf(l);
			var ret=self.Real3();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"MersenneTwister.MT19937");
		addMember(l,Seed);
		addMember(l,UInt64);
		addMember(l,Int63);
		addMember(l,Real1);
		addMember(l,Real2);
		addMember(l,Real3);
		createTypeMetatable(l,constructor,typeof(MersenneTwister.MT19937));
	}
}
