/*
 * Binds MicroPhoneInput for Lua so scripts can create one and drive recording, clip-data transfer
 * as bytes, and playback. Each method wrapper takes the instance from slot 1 through checkSelf and
 * returns the true flag, plus a result where the method has one. The public fields are exposed as
 * instance properties. Their getters push the flag and the field's current value, and their
 * setters write the value at slot 2 straight into the field with no checks here.
 */
using System;
using SLua;
using LuaInterface;

public class Lua_MicroPhoneInput : LuaObject {
	//<summary>
	//构造函数 MicroPhoneInput()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			MicroPhoneInput o;
			o=new MicroPhoneInput();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 MicroPhoneInput.Init()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Init(IntPtr l) {
		try {
			MicroPhoneInput self=(MicroPhoneInput)checkSelf(l);
			// The argument-free methods such as this one return only the true flag, so a script
			// learns of a failure only through error.
			self.Init();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 MicroPhoneInput.StartRecord()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int StartRecord(IntPtr l) {
		try {
			MicroPhoneInput self=(MicroPhoneInput)checkSelf(l);
			self.StartRecord();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 MicroPhoneInput.StopRecord()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int StopRecord(IntPtr l) {
		try {
			MicroPhoneInput self=(MicroPhoneInput)checkSelf(l);
			self.StopRecord();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 MicroPhoneInput.GetClipData(int length)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetClipData(IntPtr l) {
		try {
			MicroPhoneInput self=(MicroPhoneInput)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			// The length is read from slot 2 as an Int32, and the result goes back after the flag;
			// what length counts is defined by MicroPhoneInput.
			var ret=self.GetClipData(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 MicroPhoneInput.SetClipData(byte[] intArr)
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetClipData(IntPtr l) {
		try {
			MicroPhoneInput self=(MicroPhoneInput)checkSelf(l);
			System.Byte[] a1;
			// The byte array at slot 2 is read through checkType before SetClipData runs, so a
			// failed conversion reaches error with the clip data untouched.
			checkType(l,2,out a1);
			self.SetClipData(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 MicroPhoneInput.Play(byte[] intArr) | MicroPhoneInput.Play()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Play(IntPtr l) {
		try {
			// Play has two overloads, chosen by what follows self: a byte array selects
			// Play(byte[]), and nothing selects Play().
			int argc=LuaDLL.lua_gettop(l);
			// The byte-array form is tested first, and a call like mic:Play(bytes) has argc 2 and
			// matches here.
			if(matchType(l,argc,2,typeof(System.Byte[]))){
				MicroPhoneInput self=(MicroPhoneInput)checkSelf(l);
				System.Byte[] a1;
				checkType(l,2,out a1);
				self.Play(a1);
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l,argc,2)){
				MicroPhoneInput self=(MicroPhoneInput)checkSelf(l);
				self.Play();
				pushValue(l,true);
				return 1;
			}
			// Any other argument, such as a number, matches neither overload and gets false plus a
			// message.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//导出函数 MicroPhoneInput.StopPlay()
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int StopPlay(IntPtr l) {
		try {
			MicroPhoneInput self=(MicroPhoneInput)checkSelf(l);
			self.StopPlay();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//get: MicroPhoneInput.isRecording
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isRecording(IntPtr l) {
		try {
			MicroPhoneInput self=(MicroPhoneInput)checkSelf(l);
			pushValue(l,true);
			// The getter reads the field at each call, so it shows whatever the C# side or a
			// script last stored.
			pushValue(l,self.isRecording);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//set: MicroPhoneInput.isRecording
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_isRecording(IntPtr l) {
		try {
			MicroPhoneInput self=(MicroPhoneInput)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			// Writing isRecording from Lua only changes the field, and nothing in this wrapper
			// starts or stops a recording.
			self.isRecording=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//get: MicroPhoneInput.frequency
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_frequency(IntPtr l) {
		try {
			MicroPhoneInput self=(MicroPhoneInput)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.frequency);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//set: MicroPhoneInput.frequency
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_frequency(IntPtr l) {
		try {
			MicroPhoneInput self=(MicroPhoneInput)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			// No range check is made here, so any Int32, including zero or a negative value, is
			// stored as frequency.
			self.frequency=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//get: MicroPhoneInput.recordTime
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_recordTime(IntPtr l) {
		try {
			MicroPhoneInput self=(MicroPhoneInput)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.recordTime);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//set: MicroPhoneInput.recordTime
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_recordTime(IntPtr l) {
		try {
			MicroPhoneInput self=(MicroPhoneInput)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.recordTime=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//get: MicroPhoneInput.audio
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_audio(IntPtr l) {
		try {
			MicroPhoneInput self=(MicroPhoneInput)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.audio);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//set: MicroPhoneInput.audio
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_audio(IntPtr l) {
		try {
			MicroPhoneInput self=(MicroPhoneInput)checkSelf(l);
			UnityEngine.AudioSource v;
			checkType<UnityEngine.AudioSource>(l,2,out v);
			// audio and clip take Unity objects through the generic checkType, and the field then
			// refers to the same object the script passed.
			self.audio=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//get: MicroPhoneInput.deviceName
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_deviceName(IntPtr l) {
		try {
			MicroPhoneInput self=(MicroPhoneInput)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.deviceName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//set: MicroPhoneInput.deviceName
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_deviceName(IntPtr l) {
		try {
			MicroPhoneInput self=(MicroPhoneInput)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.deviceName=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//get: MicroPhoneInput.factor
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_factor(IntPtr l) {
		try {
			MicroPhoneInput self=(MicroPhoneInput)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.factor);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//set: MicroPhoneInput.factor
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_factor(IntPtr l) {
		try {
			MicroPhoneInput self=(MicroPhoneInput)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			// factor also has no range check here, so zero or negative values reach the field
			// unchanged.
			self.factor=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//get: MicroPhoneInput.clip
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_clip(IntPtr l) {
		try {
			MicroPhoneInput self=(MicroPhoneInput)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.clip);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//set: MicroPhoneInput.clip
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_clip(IntPtr l) {
		try {
			MicroPhoneInput self=(MicroPhoneInput)checkSelf(l);
			UnityEngine.AudioClip v;
			checkType<UnityEngine.AudioClip>(l,2,out v);
			self.clip=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//get: MicroPhoneInput.existDevice
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_existDevice(IntPtr l) {
		try {
			MicroPhoneInput self=(MicroPhoneInput)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.existDevice);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	//<summary>
	//set: MicroPhoneInput.existDevice
	//</summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_existDevice(IntPtr l) {
		try {
			MicroPhoneInput self=(MicroPhoneInput)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			// existDevice can be overwritten from Lua, so its value need not match any device
			// state MicroPhoneInput detected.
			self.existDevice=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"MicroPhoneInput");
		addMember(l,Init);
		addMember(l,StartRecord);
		addMember(l,StopRecord);
		addMember(l,GetClipData);
		addMember(l,SetClipData);
		addMember(l,Play);
		addMember(l,StopPlay);
		// Each true marks an instance property, so its getter and setter find the MicroPhoneInput
		// in slot 1.
		addMember(l,"isRecording",get_isRecording,set_isRecording,true);
		addMember(l,"frequency",get_frequency,set_frequency,true);
		addMember(l,"recordTime",get_recordTime,set_recordTime,true);
		addMember(l,"audio",get_audio,set_audio,true);
		addMember(l,"deviceName",get_deviceName,set_deviceName,true);
		addMember(l,"factor",get_factor,set_factor,true);
		addMember(l,"clip",get_clip,set_clip,true);
		addMember(l,"existDevice",get_existDevice,set_existDevice,true);
		createTypeMetatable(l,constructor,typeof(MicroPhoneInput));
	}
}
