/*
 * Exposes a Facebook login helper to Lua through SLua. Lua creates an instance with the registered
 * constructor. It then calls instance methods, each of which resolves the receiver with checkSelf,
 * and it wires result callbacks through setter-only delegate properties. Value-returning calls
 * push true and then the value, returning 2. Void calls push only true and return 1. Every
 * exception is routed to SLua.LuaObject.error. isShowLog is the only member registered with both a
 * getter and a setter.
 */
using System;
using UnityEngine;

public class Lua_Funny_Passport_Facebook : SLua.LuaObject
{
	public Lua_Funny_Passport_Facebook() : base()
	{
	}

	/// <summary>
	/// Creates a fresh instance on each call and pushes it after the success flag, so Lua receives
	/// two values.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int constructor(System.IntPtr l)
	{
		try
		{
			Funny.Passport.Facebook o = new Funny.Passport.Facebook();
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,o);
			return 2;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int Init(System.IntPtr l)
	{
		try
		{
			// checkSelf resolves the instance that Lua called the method on, and the cast fixes
			// its type.
			Funny.Passport.Facebook self = (Funny.Passport.Facebook)SLua.LuaObject.checkSelf(l);
			self.Init();
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int IsLoggedIn(System.IntPtr l)
	{
		try
		{
			Funny.Passport.Facebook self = (Funny.Passport.Facebook)SLua.LuaObject.checkSelf(l);
			// IsLoggedIn, the Token* methods and UserId share this shape: call the method, then
			// push true followed by the returned value.
			var ret = self.IsLoggedIn();
			SLua.LuaObject.pushValue(l, true);
			SLua.LuaObject.pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int Login(System.IntPtr l)
	{
		try
		{
			Funny.Passport.Facebook self = (Funny.Passport.Facebook)SLua.LuaObject.checkSelf(l);
			// Login, LogOut and LogAppEvent pass no Lua arguments through and return only the
			// success flag.
			self.Login();
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int LogOut(System.IntPtr l)
	{
		try
		{
			Funny.Passport.Facebook self = (Funny.Passport.Facebook)SLua.LuaObject.checkSelf(l);
			self.LogOut();
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int TokenJson(System.IntPtr l)
	{
		try
		{
			Funny.Passport.Facebook self = (Funny.Passport.Facebook)SLua.LuaObject.checkSelf(l);
			var ret = self.TokenJson();
			SLua.LuaObject.pushValue(l, true);
			SLua.LuaObject.pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int TokenString(System.IntPtr l)
	{
		try
		{
			Funny.Passport.Facebook self = (Funny.Passport.Facebook)SLua.LuaObject.checkSelf(l);
			var ret = self.TokenString();
			SLua.LuaObject.pushValue(l, true);
			SLua.LuaObject.pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int TokenExpirationTime(System.IntPtr l)
	{
		try
		{
			Funny.Passport.Facebook self = (Funny.Passport.Facebook)SLua.LuaObject.checkSelf(l);
			var ret = self.TokenExpirationTime();
			SLua.LuaObject.pushValue(l, true);
			SLua.LuaObject.pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int UserId(System.IntPtr l)
	{
		try
		{
			Funny.Passport.Facebook self = (Funny.Passport.Facebook)SLua.LuaObject.checkSelf(l);
			var ret = self.UserId();
			SLua.LuaObject.pushValue(l, true);
			SLua.LuaObject.pushValue(l, ret);
			return 2;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int LogAppEvent(System.IntPtr l)
	{
		try
		{
			Funny.Passport.Facebook self = (Funny.Passport.Facebook)SLua.LuaObject.checkSelf(l);
			self.LogAppEvent();
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int GetFriends(System.IntPtr l)
	{
		try
		{
			Funny.Passport.Facebook self = (Funny.Passport.Facebook)SLua.LuaObject.checkSelf(l);
			System.String a1;
			// The friends argument is read as a string from stack index 2, because index 1 holds
			// the instance.
			SLua.LuaObject.checkType(l, 2, out a1);
			self.GetFriends(a1);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int set_onLoginSuccess(System.IntPtr l)
	{
		try
		{
			Funny.Passport.Facebook self = (Funny.Passport.Facebook)SLua.LuaObject.checkSelf(l);
			Funny.Passport.Facebook.FBCallback v;
			// Same op handling as the listener setters: 0 replaces onLoginSuccess, 1 appends to it
			// and 2 removes from it. Any other value changes nothing but still reports success.
			int op = SLua.LuaDelegation.checkDelegate(l, 2, out v);
			if (op == 0) self.onLoginSuccess = v;
			else if (op == 1) self.onLoginSuccess += v;
			else if (op == 2) self.onLoginSuccess -= v;
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int set_onInitSuccess(System.IntPtr l)
	{
		try
		{
			Funny.Passport.Facebook self = (Funny.Passport.Facebook)SLua.LuaObject.checkSelf(l);
			Funny.Passport.Facebook.FBCallback v;
			// onInitSuccess and the callback setters after it all take an FBCallback and use the
			// same op handling.
			int op = SLua.LuaDelegation.checkDelegate(l, 2, out v);
			if (op == 0) self.onInitSuccess = v;
			else if (op == 1) self.onInitSuccess += v;
			else if (op == 2) self.onInitSuccess -= v;
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int set_onFriendsSuccess(System.IntPtr l)
	{
		try
		{
			Funny.Passport.Facebook self = (Funny.Passport.Facebook)SLua.LuaObject.checkSelf(l);
			Funny.Passport.Facebook.FBCallback v;
			int op = SLua.LuaDelegation.checkDelegate(l, 2, out v);
			if (op == 0) self.onFriendsSuccess = v;
			else if (op == 1) self.onFriendsSuccess += v;
			else if (op == 2) self.onFriendsSuccess -= v;
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int set_onInitFail(System.IntPtr l)
	{
		try
		{
			Funny.Passport.Facebook self = (Funny.Passport.Facebook)SLua.LuaObject.checkSelf(l);
			Funny.Passport.Facebook.FBCallback v;
			int op = SLua.LuaDelegation.checkDelegate(l, 2, out v);
			if (op == 0) self.onInitFail = v;
			else if (op == 1) self.onInitFail += v;
			else if (op == 2) self.onInitFail -= v;
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int set_onLoginFail(System.IntPtr l)
	{
		try
		{
			Funny.Passport.Facebook self = (Funny.Passport.Facebook)SLua.LuaObject.checkSelf(l);
			Funny.Passport.Facebook.FBCallback v;
			int op = SLua.LuaDelegation.checkDelegate(l, 2, out v);
			if (op == 0) self.onLoginFail = v;
			else if (op == 1) self.onLoginFail += v;
			else if (op == 2) self.onLoginFail -= v;
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int set_onCancell(System.IntPtr l)
	{
		try
		{
			Funny.Passport.Facebook self = (Funny.Passport.Facebook)SLua.LuaObject.checkSelf(l);
			Funny.Passport.Facebook.FBCallback v;
			int op = SLua.LuaDelegation.checkDelegate(l, 2, out v);
			// The field name onCancell is used exactly as declared on the wrapped type.
			if (op == 0) self.onCancell = v;
			else if (op == 1) self.onCancell += v;
			else if (op == 2) self.onCancell -= v;
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}

	/// <summary>
	/// Getter for isShowLog: it pushes the flag after the success marker and returns 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int get_isShowLog(System.IntPtr l)
	{
		try
		{
			Funny.Passport.Facebook self = (Funny.Passport.Facebook)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l, true);
			SLua.LuaObject.pushValue(l, self.isShowLog);
			return 2;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	public static int set_isShowLog(System.IntPtr l)
	{
		try
		{
			Funny.Passport.Facebook self = (Funny.Passport.Facebook)SLua.LuaObject.checkSelf(l);
			bool v;
			// Reads a bool from stack index 2. A non-boolean argument goes to the catch block, and
			// the field is not changed.
			SLua.LuaObject.checkType(l, 2, out v);
			self.isShowLog = v;
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}

	/// <summary>
	/// Builds the Lua type table: ten methods registered by function, six callback properties with
	/// a setter only, isShowLog with both accessors, and a metatable that includes the constructor.
	/// </summary>
	public static void reg(System.IntPtr l)
	{
		SLua.LuaObject.getTypeTable(l,"Funny.Passport.Facebook");
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(Init));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(IsLoggedIn));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(Login));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(LogOut));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(TokenJson));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(TokenString));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(TokenExpirationTime));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(UserId));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(LogAppEvent));
		SLua.LuaObject.addMember(l, new LuaInterface.LuaCSFunction(GetFriends));
		// A null getter makes each callback property write-only from Lua.
		SLua.LuaObject.addMember(l, "onLoginSuccess", null, new LuaInterface.LuaCSFunction(set_onLoginSuccess), true);
		SLua.LuaObject.addMember(l, "onInitSuccess", null, new LuaInterface.LuaCSFunction(set_onInitSuccess), true);
		SLua.LuaObject.addMember(l, "onFriendsSuccess", null, new LuaInterface.LuaCSFunction(set_onFriendsSuccess), true);
		SLua.LuaObject.addMember(l, "onInitFail", null, new LuaInterface.LuaCSFunction(set_onInitFail), true);
		SLua.LuaObject.addMember(l, "onLoginFail", null, new LuaInterface.LuaCSFunction(set_onLoginFail), true);
		SLua.LuaObject.addMember(l, "onCancell", null, new LuaInterface.LuaCSFunction(set_onCancell), true);
		// isShowLog is the only member given both get and set wrappers, so Lua can read it as well
		// as write it.
		SLua.LuaObject.addMember(l, "isShowLog", new LuaInterface.LuaCSFunction(get_isShowLog), new LuaInterface.LuaCSFunction(set_isShowLog), true);
		// The constructor is passed here, so Lua can create Facebook instances directly.
		SLua.LuaObject.createTypeMetatable(l,new LuaInterface.LuaCSFunction(constructor), typeof(Funny.Passport.Facebook));
	}
}
