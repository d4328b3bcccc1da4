/*
 * Lets Lua scripts read and write fields of a Funny.Avatar.Role through SLua. Each field has a
 * static getter and setter callback. A getter takes the Role from the Lua stack, pushes true and
 * then the field value, and returns 2. A setter reads argument 2, stores it on the Role, pushes
 * true and returns 1. Any exception goes through error. reg opens the type table, binds each field
 * name to its callback pair, then creates the metatable with MonoBehaviour as the base type.
 */
using System;

using LuaInterface;
using SLua;
using UnityEngine;
using Funny.Avatar;

/// <summary>
/// Holds no state of its own, only static callbacks, so one set of functions serves every Role; the
/// instance to act on arrives with each call on the Lua stack.
/// </summary>
public class Lua_Funny_Avatar_Role : LuaObject
{
    /// <summary>
    /// MonoPInvokeCallback marks the method so ahead-of-time compiled builds can pass it to native
    /// Lua as a LuaCSFunction; every callback below carries it for the same reason.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_headNub(IntPtr l)
    {
        try
        {
            // checkSelf reads the receiver at stack index 1, the role in role.headNub; the cast
            // throws if that object is not a Role, and the throw lands in the catch below.
            Role self = (Role)checkSelf(l);
            // The true pushed ahead of the value is a status flag, so a successful read leaves two
            // results on the stack, flag then field, which is why the method returns 2.
            pushValue(l, true);
            pushValue(l, self.headNub);
            return 2;
        }
        catch (Exception e)
        {
            // The exception is handed to error, and whatever count that returns becomes the result
            // count, so a failure is reported back instead of letting a managed exception escape
            // into native Lua.
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_headNub(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            Transform v;
            // Argument 2 is the right-hand side of the Lua assignment; it is converted before the
            // field is touched, so if this throws, headNub keeps its old value.
            checkType(l, 2, out v);
            self.headNub = v;
            // An assignment yields no value in Lua, so the setter leaves only the status flag and
            // returns 1.
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_beaten(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            pushValue(l, true);
            // Transform is a reference type, so Lua gets a handle to the same Transform the Role
            // holds, and changes made through that handle reach the object itself.
            pushValue(l, self.beaten);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_beaten(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            Transform v;
            checkType(l, 2, out v);
            // This changes which Transform the Role points at; the Transform previously held is
            // left as it was.
            self.beaten = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_shadow(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            pushValue(l, true);
            // Same two-result shape as get_headNub, returning the shadow Transform reference.
            pushValue(l, self.shadow);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_shadow(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            Transform v;
            // The value is read as a Transform before shadow is assigned, so a failed conversion
            // leaves the field as it was.
            checkType(l, 2, out v);
            self.shadow = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_attackFrame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            pushValue(l, true);
            // Worked example: with attackFrame set to 12, reading role.attackFrame in Lua leaves
            // true and 12 on the stack, and the return of 2 tells Lua both are results.
            pushValue(l, self.attackFrame);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_attackFrame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            int v;
            // Worked example: role.attackFrame = 12 in Lua calls this with the Role at index 1 and
            // 12 at index 2; v becomes 12, the field is set, and one result, true, goes back.
            checkType(l, 2, out v);
            self.attackFrame = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_attack1Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            pushValue(l, true);
            // The int is pushed as a Lua number after the status flag, exactly as in
            // get_attackFrame.
            pushValue(l, self.attack1Frame);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_attack1Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            int v;
            // Reading into an int means the stored value is whatever checkType yields for an
            // integer at index 2.
            checkType(l, 2, out v);
            self.attack1Frame = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_auxiliary1Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            pushValue(l, true);
            // Returns the current auxiliary1Frame; nothing is cached, so a later set is seen on
            // the next read.
            pushValue(l, self.auxiliary1Frame);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_auxiliary1Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            int v;
            // Nothing here checks the range of the number, so any int checkType accepts is stored.
            checkType(l, 2, out v);
            self.auxiliary1Frame = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_auxiliary2Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            pushValue(l, true);
            // Same getter pattern; the field is read at call time on the Role passed in.
            pushValue(l, self.auxiliary2Frame);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_auxiliary2Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            int v;
            // No link is kept between auxiliary1Frame and auxiliary2Frame; each setter writes only
            // its own field.
            checkType(l, 2, out v);
            self.auxiliary2Frame = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_magic1Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            pushValue(l, true);
            // Pushes magic1Frame after the status flag, two results in all.
            pushValue(l, self.magic1Frame);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_magic1Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            int v;
            // The int from index 2 replaces magic1Frame outright; the old value is not returned to
            // Lua.
            checkType(l, 2, out v);
            self.magic1Frame = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_magic2Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            pushValue(l, true);
            // Same two-result read as the other int getters.
            pushValue(l, self.magic2Frame);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_magic2Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            int v;
            // A wrong receiver type fails at the cast above, before this argument is read.
            checkType(l, 2, out v);
            self.magic2Frame = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_magic3Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            pushValue(l, true);
            // Reads magic3Frame from the Role passed as self.
            pushValue(l, self.magic3Frame);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_magic3Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            int v;
            // Stores into magic3Frame only; the other magic fields keep their values.
            checkType(l, 2, out v);
            self.magic3Frame = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_magic4Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            pushValue(l, true);
            // Pushes magic4Frame after the status flag.
            pushValue(l, self.magic4Frame);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_magic4Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            int v;
            // Writes magic4Frame from argument 2 and reports one result.
            checkType(l, 2, out v);
            self.magic4Frame = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_physics1Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            pushValue(l, true);
            // The physics getters from here to physics9Frame share this exact shape, each pushing
            // its own field.
            pushValue(l, self.physics1Frame);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_physics1Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            int v;
            // Each physics setter writes only its own numbered field; none of them touch a
            // neighbour.
            checkType(l, 2, out v);
            self.physics1Frame = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_physics2Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            pushValue(l, true);
            // Reads physics2Frame from the Role passed in.
            pushValue(l, self.physics2Frame);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_physics2Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            int v;
            // Stores the int read from index 2 into physics2Frame.
            checkType(l, 2, out v);
            self.physics2Frame = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_physics3Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            pushValue(l, true);
            // Reads physics3Frame after the status flag.
            pushValue(l, self.physics3Frame);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_physics3Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            int v;
            // Stores argument 2 into physics3Frame.
            checkType(l, 2, out v);
            self.physics3Frame = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_physics4Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            pushValue(l, true);
            // Reads physics4Frame after the status flag.
            pushValue(l, self.physics4Frame);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_physics4Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            int v;
            // Stores argument 2 into physics4Frame.
            checkType(l, 2, out v);
            self.physics4Frame = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_physics5Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            pushValue(l, true);
            // Reads physics5Frame after the status flag.
            pushValue(l, self.physics5Frame);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_physics5Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            int v;
            // Stores argument 2 into physics5Frame.
            checkType(l, 2, out v);
            self.physics5Frame = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_physics6Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            pushValue(l, true);
            // Reads physics6Frame after the status flag.
            pushValue(l, self.physics6Frame);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_physics6Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            int v;
            // Stores argument 2 into physics6Frame.
            checkType(l, 2, out v);
            self.physics6Frame = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_physics7Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            pushValue(l, true);
            // Reads physics7Frame after the status flag.
            pushValue(l, self.physics7Frame);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_physics7Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            int v;
            // Stores argument 2 into physics7Frame.
            checkType(l, 2, out v);
            self.physics7Frame = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_physics8Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            pushValue(l, true);
            // Reads physics8Frame after the status flag.
            pushValue(l, self.physics8Frame);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_physics8Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            int v;
            // Stores argument 2 into physics8Frame.
            checkType(l, 2, out v);
            self.physics8Frame = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_physics9Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            pushValue(l, true);
            // Reads physics9Frame, the last of the numbered physics fields.
            pushValue(l, self.physics9Frame);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_physics9Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            int v;
            // Stores argument 2 into physics9Frame.
            checkType(l, 2, out v);
            self.physics9Frame = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_conjuration1Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            pushValue(l, true);
            // Pushes conjuration1Frame in the same two-result form.
            pushValue(l, self.conjuration1Frame);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_conjuration1Frame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            int v;
            // Stores argument 2 into conjuration1Frame.
            checkType(l, 2, out v);
            self.conjuration1Frame = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_useItemFrame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            pushValue(l, true);
            // Pushes useItemFrame in the same two-result form.
            pushValue(l, self.useItemFrame);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_useItemFrame(IntPtr l)
    {
        try
        {
            Role self = (Role)checkSelf(l);
            int v;
            // Stores argument 2 into useItemFrame, and the last setter likewise returns only the
            // status flag.
            checkType(l, 2, out v);
            self.useItemFrame = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    /// <summary>
    /// Builds the Role binding inside the Lua state l; scripts can reach these members only after
    /// it has run there.
    /// </summary>
    static public void reg(IntPtr l)
    {
        // Opens the type table that the addMember calls fill; every addMember must come after this
        // and before createTypeMetatable.
        getTypeTable(l, "Funny.Avatar.Role");
        // Binds the Lua name to its getter and setter; the final true registers the member on
        // instances, so it is used as role.headNub.
        addMember(l, "headNub", get_headNub, set_headNub, true);
        addMember(l, "beaten", get_beaten, set_beaten, true);
        addMember(l, "shadow", get_shadow, set_shadow, true);
        // The Lua-visible name matches the Role field name, so scripts use the same spelling as
        // the C# code.
        addMember(l, "attackFrame", get_attackFrame, set_attackFrame, true);
        addMember(l, "attack1Frame", get_attack1Frame, set_attack1Frame, true);
        addMember(l, "auxiliary1Frame", get_auxiliary1Frame, set_auxiliary1Frame, true);
        addMember(l, "auxiliary2Frame", get_auxiliary2Frame, set_auxiliary2Frame, true);
        addMember(l, "magic1Frame", get_magic1Frame, set_magic1Frame, true);
        addMember(l, "magic2Frame", get_magic2Frame, set_magic2Frame, true);
        addMember(l, "magic3Frame", get_magic3Frame, set_magic3Frame, true);
        addMember(l, "magic4Frame", get_magic4Frame, set_magic4Frame, true);
        addMember(l, "physics1Frame", get_physics1Frame, set_physics1Frame, true);
        addMember(l, "physics2Frame", get_physics2Frame, set_physics2Frame, true);
        addMember(l, "physics3Frame", get_physics3Frame, set_physics3Frame, true);
        addMember(l, "physics4Frame", get_physics4Frame, set_physics4Frame, true);
        addMember(l, "physics5Frame", get_physics5Frame, set_physics5Frame, true);
        addMember(l, "physics6Frame", get_physics6Frame, set_physics6Frame, true);
        addMember(l, "physics7Frame", get_physics7Frame, set_physics7Frame, true);
        addMember(l, "physics8Frame", get_physics8Frame, set_physics8Frame, true);
        addMember(l, "physics9Frame", get_physics9Frame, set_physics9Frame, true);
        addMember(l, "conjuration1Frame", get_conjuration1Frame, set_conjuration1Frame, true);
        addMember(l, "useItemFrame", get_useItemFrame, set_useItemFrame, true);
        // Passes no constructor and names MonoBehaviour as the base type, so members not bound
        // here can be looked up through that type's binding; this call finishes the table
        // getTypeTable opened.
        createTypeMetatable(l, null, typeof(Funny.Avatar.Role), typeof(UnityEngine.MonoBehaviour));
    }
}
