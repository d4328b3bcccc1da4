/*
 * Gathers the reg functions of the generated binding classes into one array; each function takes
 * the Lua state pointer and registers the table of one C# type.
 */
using System;
using System.Collections.Generic;

namespace SLua
{
    /// <summary>
    /// The bindings LuaSvr.init registers, one reg per Lua_*.cs file.
    /// </summary>
    public class BindCustom
    {
        /// <summary>
        /// A fresh list is built on every call and returned as an array. A binding class whose reg
        /// is not added here is never registered, so its type cannot be reached from Lua. The
        /// entries are kept in alphabetical order of class name.
        /// </summary>
        public static Action<IntPtr>[] GetBindList()
        {
            List<Action<IntPtr>> list = new List<Action<IntPtr>>();
            list.Add(Lua_Assist_Compress.reg);
            list.Add(Lua_Funny_Avatar_Role.reg);
            list.Add(Lua_Funny_Log_Log.reg);
            list.Add(Lua_Funny_Lua_GoEventListener.reg);
            list.Add(Lua_Funny_Lua_UnityObject.reg);
            list.Add(Lua_Funny_Passport_Facebook.reg);
            list.Add(Lua_Funny_Passport_FacebookLogEvent.reg);
            list.Add(Lua_Funny_PaymentPlatform_GooglePay.reg);
            list.Add(Lua_Funny_SensitiveWord_SensitiveWord.reg);
            list.Add(Lua_Funny_Utility_RequestCode.reg);
            list.Add(Lua_Helper.reg);
            list.Add(Lua_MainLua.reg);
            list.Add(Lua_MersenneTwister_MT19937.reg);
            list.Add(Lua_MicroPhoneInput.reg);
            list.Add(Lua_Network_Network.reg);
            list.Add(Lua_Network_NetworkStatus.reg);
            list.Add(Lua_Network_VirtualConn.reg);
            list.Add(Lua_Pendant.reg);
            list.Add(Lua_Spine_Animation.reg);
            list.Add(Lua_Spine_Slot.reg);
            list.Add(Lua_Spine_Unity_BoneFollower.reg);
            list.Add(Lua_Spine_Unity_SkeletonAnimator.reg);
            list.Add(Lua_Spine_Unity_SkeletonExtensions.reg);
            list.Add(Lua_Spine_Unity_SpineAttributeBase.reg);
            return list.ToArray();
        }
    }
}
