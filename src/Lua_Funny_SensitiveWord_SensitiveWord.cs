/*
 * Lets Lua scripts build a Funny.SensitiveWord.SensitiveWord, give it a word list and query text
 * against it. setWorlds takes the list and returns only the true flag. The query wrappers each
 * take a source string and return the true flag followed by their result, so a script reads the
 * second return value. Every wrapper takes the instance from slot 1 through checkSelf, and
 * exceptions from either side go through error.
 */
using System;
using SLua;
using LuaInterface;

public class Lua_Funny_SensitiveWord_SensitiveWord : LuaObject {
	//<summary>
	//构造函数 Funny.SensitiveWord.SensitiveWord()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			Funny.SensitiveWord.SensitiveWord o;
			o=new Funny.SensitiveWord.SensitiveWord();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 Funny.SensitiveWord.SensitiveWord.setWorlds(string _words)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int setWorlds(IntPtr l) {
		try {
			Funny.SensitiveWord.SensitiveWord self=(Funny.SensitiveWord.SensitiveWord)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			// The word list arrives as a single string, and its format is left to the C# method.
			self.setWorlds(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 Funny.SensitiveWord.SensitiveWord.find(string source)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int find(IntPtr l) {
		try {
			Funny.SensitiveWord.SensitiveWord self=(Funny.SensitiveWord.SensitiveWord)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			// find, replace and exist share this shape: read source from slot 2, call the method,
			// then push the flag and the result.
			var ret=self.find(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 Funny.SensitiveWord.SensitiveWord.replace(string source)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int replace(IntPtr l) {
		try {
			Funny.SensitiveWord.SensitiveWord self=(Funny.SensitiveWord.SensitiveWord)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			var ret=self.replace(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 Funny.SensitiveWord.SensitiveWord.exist(string source)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int exist(IntPtr l) {
		try {
			Funny.SensitiveWord.SensitiveWord self=(Funny.SensitiveWord.SensitiveWord)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			var ret=self.exist(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"Funny.SensitiveWord.SensitiveWord");
		addMember(l,setWorlds);
		addMember(l,find);
		addMember(l,replace);
		addMember(l,exist);
		// Passing the constructor here lets scripts create their own instances from the type
		// table.
		createTypeMetatable(l,constructor,typeof(Funny.SensitiveWord.SensitiveWord));
	}
}
