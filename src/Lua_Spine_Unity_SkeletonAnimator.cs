/// <summary>
/// Exposes a Spine SkeletonAnimator component to Lua through SLua. Each static callback reads its
/// arguments off the Lua stack, calls the animator, and pushes a true status flag followed by any
/// result. reg must run against a Lua state to build the type table, attach Initialize and the
/// layerMixModes and events properties, and then create the metatable. Every callback catches
/// exceptions and returns whatever count SLua's error routine gives back.
/// </summary>
public class Lua_Spine_Unity_SkeletonAnimator : SLua.LuaObject
{
    public Lua_Spine_Unity_SkeletonAnimator()
    {
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int constructor(System.IntPtr l)
    {
        try
        {
            // The animator is built directly with new. The count of 2 covers the status flag and
            // the new object.
            Spine.Unity.SkeletonAnimator o = new Spine.Unity.SkeletonAnimator();
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, o);
            return 2;
        }
        catch (System.Exception e)
        {
            return SLua.LuaObject.error(l, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int Initialize(System.IntPtr l)
    {
        try
        {
            // Slot 1 holds the receiver and slot 2 holds the flag passed to Initialize. The count
            // of 1 means Lua gets only the status flag back.
            Spine.Unity.SkeletonAnimator self = (Spine.Unity.SkeletonAnimator)SLua.LuaObject.checkSelf(l);
            System.Boolean a1;
            SLua.LuaObject.checkType(l, 2, out a1);
            self.Initialize(a1);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception e)
        {
            return SLua.LuaObject.error(l, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_layerMixModes(System.IntPtr l)
    {
        try
        {
            Spine.Unity.SkeletonAnimator self = (Spine.Unity.SkeletonAnimator)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, self.layerMixModes);
            return 2;
        }
        catch (System.Exception e)
        {
            return SLua.LuaObject.error(l, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_layerMixModes(System.IntPtr l)
    {
        try
        {
            Spine.Unity.SkeletonAnimator self = (Spine.Unity.SkeletonAnimator)SLua.LuaObject.checkSelf(l);
            Spine.Unity.SkeletonAnimator.MixMode[] v;
            // The Lua array in slot 2 is converted to a MixMode array. That array then replaces
            // the field as a whole rather than being written into the old array.
            SLua.LuaObject.checkArray(l, 2, out v);
            self.layerMixModes = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception e)
        {
            return SLua.LuaObject.error(l, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_events(System.IntPtr l)
    {
        try
        {
            Spine.Unity.SkeletonAnimator self = (Spine.Unity.SkeletonAnimator)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.pushValue(l, true);
            // The cast to object selects the object-typed overload of pushValue. events is
            // read-only from Lua because reg passes null for its setter.
            SLua.LuaObject.pushValue(l, (object)self.events);
            return 2;
        }
        catch (System.Exception e)
        {
            return SLua.LuaObject.error(l, e);
        }
    }

    public static void reg(System.IntPtr l)
    {
        SLua.LuaObject.getTypeTable(l, "Spine.Unity.SkeletonAnimator");
        SLua.LuaObject.addMember(l, Initialize);
        SLua.LuaObject.addMember(l, "layerMixModes", get_layerMixModes, set_layerMixModes, true);
        SLua.LuaObject.addMember(l, "events", get_events, null, true);
        // The metatable is built only after all members are added. SkeletonRenderer is named as
        // parent so its bound members also resolve on animator objects. No constructor is passed:
        // the animator is a component, added to a GameObject, never made with new.
        SLua.LuaObject.createTypeMetatable(l, null, typeof(Spine.Unity.SkeletonAnimator), typeof(Spine.Unity.SkeletonRenderer));
    }

}
