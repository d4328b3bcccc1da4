/*
 * Test component that checks a native plugin call and runs Lua from StreamingAssets.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;
using SLua;

public class MainTest : MonoBehaviour {
	LuaSvr _ls;
	LuaFunction _update;

	/// <summary>
	/// Binds printTestBundle from the native library TestBundle with the cdecl calling convention.
	/// </summary>
	[DllImport("TestBundle", CallingConvention=CallingConvention.Cdecl)]
	public static extern int printTestBundle(int a);

	// Use this for initialization
	void Start () {
		Debug.Log(printTestBundle(10));
		Debug.Log(printTestBundle(100));
		// Set before the LuaSvr is created, so module loads go through luaLoader. "Scripts.Main"
		// maps to StreamingAssets/Scripts/Main.lua.
		LuaState.loaderDelegate = luaLoader;

		_ls = new LuaSvr();
		_ls.init(null, () =>
		{
			_ls.start("Scripts.Main");
			_update = _ls.luaState.getFunction("update");
		});
	}
	
	// Update is called once per frame
	void Update () {
		if(_update!=null)
			_update.call();
	}

	static byte[] luaLoader(string path) {
		path = Application.streamingAssetsPath+"/"+path.Replace(".","/")+".lua";
		return Funny.IO.SFFile.ReadBytes(path);
	}
}
