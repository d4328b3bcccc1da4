/*
 * Static helpers exposed to Lua for arrays, the device time zone and opening the store.
 */
using UnityEngine;

[SLua.CustomLuaClass]
public class Helper
{
    public static Transform[] createTransArray(int length)
    {
        // Lets Lua allocate a Transform array of the given length, with every element null.
        return new Transform[length];
    }

    public static string GetTimeZone()
    {
        if (Application.isMobilePlatform)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.renneVo.RenneVoActivity"))
            {
                return jc.CallStatic<string>("GetTimeZone");
            }
        }
        // Off mobile platforms the fixed zone name is returned without calling Java.
        return "Asia/Shanghai";
    }

    public static void OpenStore()
    {
        if (Application.isMobilePlatform)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.renneVo.RenneVoHelper"))
            {
                jc.CallStatic("openMarket");
            }
        }
    }

}
