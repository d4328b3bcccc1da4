/*
 * Gives Lua a null test that uses Unity's overloaded equality, so destroyed objects also count as
 * null.
 */
using SLua;
using UnityEngine;

namespace Funny.Lua
{
    /// <summary>
    /// Unity object.
    /// </summary>
    [CustomLuaClass]
    public class UnityObject
    {
        public UnityObject()
        {

        }

        public static bool IsNull(Object obj)
        {
            return null == obj;
        }
    }
}
