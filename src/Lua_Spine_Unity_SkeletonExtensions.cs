/// <summary>
/// Exposes the static helpers of Spine.Unity.SkeletonExtensions to Lua as plain functions whose
/// first argument is the attachment, skeleton, slot or bone to work on. Overloaded helpers are
/// dispatched at runtime: the count and types of the values on the Lua stack are tested against
/// each C# overload in a fixed order, and the first match is called. A successful call returns a
/// true flag plus any result. An unmatched call returns false with a message string, and an
/// exception goes through SLua's error routine. reg builds the type table, adds the six functions
/// and creates a metatable without a constructor.
/// </summary>
public class Lua_Spine_Unity_SkeletonExtensions : SLua.LuaObject
{
    public Lua_Spine_Unity_SkeletonExtensions()
    {
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int GetColor_s(System.IntPtr l)
    {
        try
        {
            // argc is the number of values on the Lua stack. matchType checks from index 1, so the
            // first Lua argument is the attachment or skeleton itself, not a receiver.
            System.Int32 argc = LuaInterface.LuaDLL.lua_gettop(l);

            // Branches are tried in order: MeshAttachment, then RegionAttachment, then Skeleton.
            // An argument that fits none of them falls through to the false result below.
            if (SLua.LuaObject.matchType(l, argc, 1, typeof(Spine.MeshAttachment)))
            {
                Spine.MeshAttachment a1;
                SLua.LuaObject.checkType(l, 1, out a1);
                // Each branch pushes the status flag and then the Color, so it returns a count of
                // 2.
                UnityEngine.Color _d = Spine.Unity.SkeletonExtensions.GetColor(a1);
                SLua.LuaObject.pushValue(l, true);
                SLua.LuaObject.pushValue(l, _d);
                return 2;
            }
            else if (SLua.LuaObject.matchType(l, argc, 1, typeof(Spine.RegionAttachment)))
            {
                Spine.RegionAttachment a1;
                SLua.LuaObject.checkType(l, 1, out a1);
                UnityEngine.Color _d = Spine.Unity.SkeletonExtensions.GetColor(a1);
                SLua.LuaObject.pushValue(l, true);
                SLua.LuaObject.pushValue(l, _d);
                return 2;
            }
            else if (SLua.LuaObject.matchType(l, argc, 1, typeof(Spine.Skeleton)))
            {
                Spine.Skeleton a1;
                SLua.LuaObject.checkType(l, 1, out a1);
                UnityEngine.Color _d = Spine.Unity.SkeletonExtensions.GetColor(a1);
                SLua.LuaObject.pushValue(l, true);
                SLua.LuaObject.pushValue(l, _d);
                return 2;
            }
            // No overload matched, so the call returns two values, false and a message, instead of
            // throwing. Lua callers must check the first value to detect this.
            SLua.LuaObject.pushValue(l, false);
            LuaInterface.LuaDLL.lua_pushstring(l, "No matched override function to call");
            return 2;
        }
        catch (System.Exception e)
        {
            return SLua.LuaObject.error(l, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int SetColor_s(System.IntPtr l)
    {
        try
        {
            System.Int32 argc = LuaInterface.LuaDLL.lua_gettop(l);

            // Eight branches cover four target types (RegionAttachment, MeshAttachment, Skeleton,
            // Slot), and for each type Color32 is tried before Color. The first branch whose
            // matchType succeeds wins. Reordering the branches would change which overload a value
            // matching both colour types reaches.
            if (SLua.LuaObject.matchType(l, argc, 1, typeof(Spine.RegionAttachment), typeof(UnityEngine.Color32)))
            {
                Spine.RegionAttachment a1;
                SLua.LuaObject.checkType(l, 1, out a1);
                UnityEngine.Color32 a2;
                // Color32 is read with checkValueType, while the Color branches use checkType. A
                // successful set returns only the status flag, with a count of 1.
                SLua.LuaObject.checkValueType(l, 2, out a2);
                Spine.Unity.SkeletonExtensions.SetColor(a1, a2);
                SLua.LuaObject.pushValue(l, true);
                return 1;
            }
            else if (SLua.LuaObject.matchType(l, argc, 1, typeof(Spine.RegionAttachment), typeof(UnityEngine.Color)))
            {
                Spine.RegionAttachment a1;
                SLua.LuaObject.checkType(l, 1, out a1);
                UnityEngine.Color a2;
                SLua.LuaObject.checkType(l, 2, out a2);
                Spine.Unity.SkeletonExtensions.SetColor(a1, a2);
                SLua.LuaObject.pushValue(l, true);
                return 1;
            }
            else if (SLua.LuaObject.matchType(l, argc, 1, typeof(Spine.MeshAttachment), typeof(UnityEngine.Color32)))
            {
                Spine.MeshAttachment a1;
                SLua.LuaObject.checkType(l, 1, out a1);
                UnityEngine.Color32 a2;
                SLua.LuaObject.checkValueType(l, 2, out a2);
                Spine.Unity.SkeletonExtensions.SetColor(a1, a2);
                SLua.LuaObject.pushValue(l, true);
                return 1;
            }
            else if (SLua.LuaObject.matchType(l, argc, 1, typeof(Spine.MeshAttachment), typeof(UnityEngine.Color)))
            {
                Spine.MeshAttachment a1;
                SLua.LuaObject.checkType(l, 1, out a1);
                UnityEngine.Color a2;
                SLua.LuaObject.checkType(l, 2, out a2);
                Spine.Unity.SkeletonExtensions.SetColor(a1, a2);
                SLua.LuaObject.pushValue(l, true);
                return 1;
            }
            else if (SLua.LuaObject.matchType(l, argc, 1, typeof(Spine.Skeleton), typeof(UnityEngine.Color32)))
            {
                Spine.Skeleton a1;
                SLua.LuaObject.checkType(l, 1, out a1);
                UnityEngine.Color32 a2;
                SLua.LuaObject.checkValueType(l, 2, out a2);
                Spine.Unity.SkeletonExtensions.SetColor(a1, a2);
                SLua.LuaObject.pushValue(l, true);
                return 1;
            }
            else if (SLua.LuaObject.matchType(l, argc, 1, typeof(Spine.Skeleton), typeof(UnityEngine.Color)))
            {
                Spine.Skeleton a1;
                SLua.LuaObject.checkType(l, 1, out a1);
                UnityEngine.Color a2;
                SLua.LuaObject.checkType(l, 2, out a2);
                Spine.Unity.SkeletonExtensions.SetColor(a1, a2);
                SLua.LuaObject.pushValue(l, true);
                return 1;
            }
            else if (SLua.LuaObject.matchType(l, argc, 1, typeof(Spine.Slot), typeof(UnityEngine.Color32)))
            {
                Spine.Slot a1;
                SLua.LuaObject.checkType(l, 1, out a1);
                UnityEngine.Color32 a2;
                SLua.LuaObject.checkValueType(l, 2, out a2);
                Spine.Unity.SkeletonExtensions.SetColor(a1, a2);
                SLua.LuaObject.pushValue(l, true);
                return 1;
            }
            else if (SLua.LuaObject.matchType(l, argc, 1, typeof(Spine.Slot), typeof(UnityEngine.Color)))
            {
                Spine.Slot a1;
                SLua.LuaObject.checkType(l, 1, out a1);
                UnityEngine.Color a2;
                SLua.LuaObject.checkType(l, 2, out a2);
                Spine.Unity.SkeletonExtensions.SetColor(a1, a2);
                SLua.LuaObject.pushValue(l, true);
                return 1;
            }
            // This is the same failure shape as GetColor_s: false plus the message, with a count
            // of 2, rather than an error raised here.
            SLua.LuaObject.pushValue(l, false);
            LuaInterface.LuaDLL.lua_pushstring(l, "No matched override function to call");
            return 2;
        }
        catch (System.Exception e)
        {
            return SLua.LuaObject.error(l, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int SetPosition_s(System.IntPtr l)
    {
        try
        {
            System.Int32 argc = LuaInterface.LuaDLL.lua_gettop(l);

            // Vector3 is tested before Vector2. When a Lua value satisfies both checks, the
            // Vector3 overload of SetPosition is the one called.
            if (SLua.LuaObject.matchType(l, argc, 1, typeof(Spine.Bone), typeof(UnityEngine.Vector3)))
            {
                Spine.Bone a1;
                SLua.LuaObject.checkType(l, 1, out a1);
                UnityEngine.Vector3 a2;
                SLua.LuaObject.checkType(l, 2, out a2);
                Spine.Unity.SkeletonExtensions.SetPosition(a1, a2);
                SLua.LuaObject.pushValue(l, true);
                return 1;
            }
            else if (SLua.LuaObject.matchType(l, argc, 1, typeof(Spine.Bone), typeof(UnityEngine.Vector2)))
            {
                Spine.Bone a1;
                SLua.LuaObject.checkType(l, 1, out a1);
                UnityEngine.Vector2 a2;
                SLua.LuaObject.checkType(l, 2, out a2);
                Spine.Unity.SkeletonExtensions.SetPosition(a1, a2);
                SLua.LuaObject.pushValue(l, true);
                return 1;
            }
            // A bone paired with anything other than the two vector types ends here with false and
            // the message.
            SLua.LuaObject.pushValue(l, false);
            LuaInterface.LuaDLL.lua_pushstring(l, "No matched override function to call");
            return 2;
        }
        catch (System.Exception e)
        {
            return SLua.LuaObject.error(l, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int GetSkeletonSpacePosition_s(System.IntPtr l)
    {
        try
        {
            // This helper has one signature, so there is no matchType dispatch. The bone in slot 1
            // is read directly, and the Vector2 result is pushed after the status flag.
            Spine.Bone a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            UnityEngine.Vector2 _d = Spine.Unity.SkeletonExtensions.GetSkeletonSpacePosition(a1);
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, _d);
            return 2;
        }
        catch (System.Exception e)
        {
            return SLua.LuaObject.error(l, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int GetWorldPosition_s(System.IntPtr l)
    {
        try
        {
            // The bone is read from slot 1 and the Transform from slot 2. The resulting Vector3 is
            // returned after the status flag, for a count of 2.
            Spine.Bone a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            UnityEngine.Transform a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UnityEngine.Vector3 _d = Spine.Unity.SkeletonExtensions.GetWorldPosition(a1, a2);
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, _d);
            return 2;
        }
        catch (System.Exception e)
        {
            return SLua.LuaObject.error(l, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int GetMatrix4x4_s(System.IntPtr l)
    {
        try
        {
            Spine.Bone a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            // The helper's result is held as System.Object, so it goes through the object overload
            // of pushValue.
            System.Object _d = Spine.Unity.SkeletonExtensions.GetMatrix4x4(a1);
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, _d);
            return 2;
        }
        catch (System.Exception e)
        {
            return SLua.LuaObject.error(l, e);
        }
    }

    public static void reg(System.IntPtr l)
    {
        // All six functions are added to this table before createTypeMetatable runs, the same
        // order the animator binding's reg uses.
        SLua.LuaObject.getTypeTable(l, "Spine.Unity.SkeletonExtensions");
        SLua.LuaObject.addMember(l, GetColor_s);
        SLua.LuaObject.addMember(l, SetColor_s);
        SLua.LuaObject.addMember(l, SetPosition_s);
        SLua.LuaObject.addMember(l, GetSkeletonSpacePosition_s);
        SLua.LuaObject.addMember(l, GetWorldPosition_s);
        SLua.LuaObject.addMember(l, GetMatrix4x4_s);
        // null is passed for the constructor, so Lua reaches this type only through the six static
        // functions added above.
        SLua.LuaObject.createTypeMetatable(l, null, typeof(Spine.Unity.SkeletonExtensions));
    }

}
