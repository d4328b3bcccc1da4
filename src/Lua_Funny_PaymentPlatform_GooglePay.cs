/*
 * Makes Funny.PaymentPlatform.GooglePay callable from Lua and registers it with AndroidJavaProxy
 * as its parent type. reg passes no constructor function, so these bindings give scripts no way to
 * create an instance. Scripts work with one they already hold, and Init_s is the only static
 * entry. The instance wrappers read self from slot 1 and arguments from slot 2 onward. Wrappers
 * for methods with results return the true flag and the value, while the rest return the flag
 * alone. The handler property can only be set, and a delegate helper chooses whether to assign,
 * add or remove.
 */
using System;
using SLua;
using LuaInterface;

public class Lua_Funny_PaymentPlatform_GooglePay : LuaObject {
	//<summary>
	//导出函数 Funny.PaymentPlatform.GooglePay.ResultsCallback(string message)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ResultsCallback(IntPtr l) {
		try {
			// ResultsCallback and ErrorCallback are exported like any other method, so a script
			// can invoke them directly with a message string.
			Funny.PaymentPlatform.GooglePay self=(Funny.PaymentPlatform.GooglePay)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			self.ResultsCallback(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 Funny.PaymentPlatform.GooglePay.ErrorCallback(string message)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ErrorCallback(IntPtr l) {
		try {
			Funny.PaymentPlatform.GooglePay self=(Funny.PaymentPlatform.GooglePay)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			self.ErrorCallback(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 static Funny.PaymentPlatform.GooglePay.Init(string punKey)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Init_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			// Init is static, so its key comes from slot 1, and its result is returned after the
			// true flag.
			var ret=Funny.PaymentPlatform.GooglePay.Init(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 Funny.PaymentPlatform.GooglePay.update()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int update(IntPtr l) {
		try {
			Funny.PaymentPlatform.GooglePay self=(Funny.PaymentPlatform.GooglePay)checkSelf(l);
			self.update();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 Funny.PaymentPlatform.GooglePay.InitGooglePlay(string punKey)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int InitGooglePlay(IntPtr l) {
		try {
			Funny.PaymentPlatform.GooglePay self=(Funny.PaymentPlatform.GooglePay)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			self.InitGooglePlay(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 Funny.PaymentPlatform.GooglePay.StartPay()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int StartPay(IntPtr l) {
		try {
			Funny.PaymentPlatform.GooglePay self=(Funny.PaymentPlatform.GooglePay)checkSelf(l);
			self.StartPay();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 Funny.PaymentPlatform.GooglePay.GetProductData(string productId)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetProductData(IntPtr l) {
		try {
			Funny.PaymentPlatform.GooglePay self=(Funny.PaymentPlatform.GooglePay)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			// The result of GetProductData is pushed as-is after the flag, and pushValue converts
			// it according to its C# type.
			var ret=self.GetProductData(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 Funny.PaymentPlatform.GooglePay.QueryByProductIdList(string productIdList)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int QueryByProductIdList(IntPtr l) {
		try {
			Funny.PaymentPlatform.GooglePay self=(Funny.PaymentPlatform.GooglePay)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			self.QueryByProductIdList(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 Funny.PaymentPlatform.GooglePay.Buy(string productId, string developerPayload)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Buy(IntPtr l) {
		try {
			Funny.PaymentPlatform.GooglePay self=(Funny.PaymentPlatform.GooglePay)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			// Both strings are read before Buy is called, so any failure while reading them
			// reaches error before a purchase is begun.
			self.Buy(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 Funny.PaymentPlatform.GooglePay.Consumption(string mItemType, string productId)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Consumption(IntPtr l) {
		try {
			Funny.PaymentPlatform.GooglePay self=(Funny.PaymentPlatform.GooglePay)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			// mItemType comes before productId here, the reverse of Buy's order, so scripts must
			// pass the item type first.
			self.Consumption(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 Funny.PaymentPlatform.GooglePay.isStart()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int isStart(IntPtr l) {
		try {
			Funny.PaymentPlatform.GooglePay self=(Funny.PaymentPlatform.GooglePay)checkSelf(l);
			var ret=self.isStart();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 Funny.PaymentPlatform.GooglePay.EnableLog(bool value)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int EnableLog(IntPtr l) {
		try {
			Funny.PaymentPlatform.GooglePay self=(Funny.PaymentPlatform.GooglePay)checkSelf(l);
			System.Boolean a1;
			checkType(l,2,out a1);
			self.EnableLog(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 Funny.PaymentPlatform.GooglePay.IsHaveGooglePlay(string packageName)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int IsHaveGooglePlay(IntPtr l) {
		try {
			Funny.PaymentPlatform.GooglePay self=(Funny.PaymentPlatform.GooglePay)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			// IsHaveGooglePlay returns its result after the flag, while InstallationGooglePay
			// below returns only the flag.
			var ret=self.IsHaveGooglePlay(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 Funny.PaymentPlatform.GooglePay.InstallationGooglePay(string packageName)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int InstallationGooglePay(IntPtr l) {
		try {
			Funny.PaymentPlatform.GooglePay self=(Funny.PaymentPlatform.GooglePay)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			self.InstallationGooglePay(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//set: Funny.PaymentPlatform.GooglePay.onResultsHandle
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_onResultsHandle(IntPtr l) {
		try {
			Funny.PaymentPlatform.GooglePay self=(Funny.PaymentPlatform.GooglePay)checkSelf(l);
			Funny.PaymentPlatform.GooglePay.ResultsHandle v;
			// checkDelegate reads the Lua value at slot 2 into a ResultsHandle and reports through
			// op how to apply it. An op of 0 replaces the handler, 1 adds it and 2 removes it.
			int op=LuaDelegation.checkDelegate(l,2,out v);
			// An op other than 0, 1 or 2 changes nothing, and the setter still returns the true
			// flag.
			if(op==0) self.onResultsHandle=v;
			else if(op==1) self.onResultsHandle+=v;
			else if(op==2) self.onResultsHandle-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"Funny.PaymentPlatform.GooglePay");
		addMember(l,ResultsCallback);
		addMember(l,ErrorCallback);
		addMember(l,Init_s);
		addMember(l,update);
		addMember(l,InitGooglePlay);
		addMember(l,StartPay);
		addMember(l,GetProductData);
		addMember(l,QueryByProductIdList);
		addMember(l,Buy);
		addMember(l,Consumption);
		addMember(l,isStart);
		addMember(l,EnableLog);
		addMember(l,IsHaveGooglePlay);
		addMember(l,InstallationGooglePay);
		// A null getter makes onResultsHandle write-only from Lua, and the true marks it as an
		// instance property.
		addMember(l,"onResultsHandle",null,set_onResultsHandle,true);
		// No constructor is passed here, and AndroidJavaProxy is named as the parent type of this
		// Lua type table.
		createTypeMetatable(l,null,typeof(Funny.PaymentPlatform.GooglePay),typeof(UnityEngine.AndroidJavaProxy));
	}
}
