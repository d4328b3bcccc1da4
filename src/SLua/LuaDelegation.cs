/*
 * Converts the Lua value at stack index p into a typed C# delegate, so that bound C# APIs can
 * accept Lua callbacks, with one checkDelegate overload for each delegate type. Each overload
 * calls extractFunction first and returns its int on every path. After that call it takes one of
 * four routes. Nil gives a null delegate. Userdata is unwrapped with checkObj and cast. A
 * LuaDelegate read from the stack top whose d field is already set is reused. Otherwise a new
 * lambda is built and stored into that d field. Each built lambda captures the LuaDelegate and the
 * L from LuaState.get, and brackets every call between pushTry and lua_settop so the stack returns
 * to its earlier height; delegates with a return value read it from index error + 1 before that
 * trim.
 */
using System;
using Funny.Lua;
using static Funny.Passport.Facebook;
using static Funny.PaymentPlatform.GooglePay;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using LuaInterface;

namespace SLua {
    /// <summary>
    /// Derives from LuaObject and adds only static internal overloads of checkDelegate, which
    /// differ in the target delegate type, the number of arguments the wrapper pushes, and whether
    /// a result is read back.
    /// </summary>
    public class LuaDelegation : LuaObject {

        public LuaDelegation() {
        }

        /// <summary>
        /// Converts the Lua value at index p into a three-argument render-texture delegate. Every
        /// overload below repeats this same sequence of steps, so a change to the steps here
        /// usually has to be repeated in each of them.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out GoEventListener.RenderTextureDelegate ua) {
            // extractFunction runs before any type test, and its int is passed back unchanged on
            // each return path, so callers get the same value whether the delegate ends up null,
            // reused or newly built.
            int f = extractFunction(l, p);

            // A nil argument becomes a null delegate, and no LuaDelegate is looked up or created.
            if (LuaDLL.lua_isnil(l, p)) {
                ua = null; return f;
            }

            // Userdata is treated as an already wrapped C# object. The explicit cast throws
            // InvalidCastException if that object is not this delegate type, and a null result
            // from checkObj stays null.
            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (GoEventListener.RenderTextureDelegate)checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            // Reads the LuaDelegate from the top of the stack (index -1), not from p; the single
            // pop further down removes exactly that top value.
            checkType(l, -1, out ld);

            // A LuaDelegate whose d is already set is reused, so repeated conversions of the same
            // LuaDelegate yield the same delegate instance and equality-based operations such as
            // event removal can match it. The cast throws InvalidCastException if d was first
            // built for a different delegate type, so one LuaDelegate stays tied to one delegate
            // type.
            if (ld.d != null) {
                ua = (GoEventListener.RenderTextureDelegate)ld.d;
                return f;
            }

            // Removes the one value that checkType read from the top. This pop happens only on the
            // path that goes on to build a new wrapper.
            LuaDLL.lua_pop(l, 1);

            // The lambda below captures this reassigned l, so every later invocation uses the L of
            // the LuaState found for the incoming pointer, not the pointer passed to this
            // particular call.
            l = LuaState.get(l).L;
            // The wrapper pushes its three arguments in order, so the Lua function receives them
            // as its first, second and third parameters.
            ua = (a1, a2, a3) => {
                // error is a stack index computed fresh on each invocation, so nested or repeated
                // calls each trim back to their own height. The arguments go above it, and pcall
                // receives both the argument count and that index.
                int error = pushTry(l);
                pushValue(l, a1);
                pushValue(l, a2);
                pushValue(l, a3);
                ld.pcall(3, error);
                // Setting the top to error - 1 removes index error and everything above it. For
                // example, with error equal to 5, settop(4) leaves exactly four values, clearing
                // whatever pushTry, the arguments and the call left; this delegate returns
                // nothing, so no result is read first.
                LuaDLL.lua_settop(l, error - 1);
            };

            // Caching the wrapper in ld.d is what lets the reuse branch return it on the next
            // conversion. From here on, ld and the delegate reference each other through the
            // closure.
            ld.d = ua;
            return f;
        }

        /// <summary>
        /// One-argument void variant: the wrapper pushes its single argument and calls pcall with a
        /// count of 1, then trims to error - 1 exactly as the three-argument form does.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out GoEventListener.VoidDelegate ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null; return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (GoEventListener.VoidDelegate)checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (GoEventListener.VoidDelegate)ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = (a1) => {
                int error = pushTry(l);
                pushValue(l, a1);
                ld.pcall(1, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Converts to the imported FBCallback type. It follows the same four routes with a
        /// one-argument wrapper and names the extractFunction result fref.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out FBCallback ua) {
            int fref = extractFunction(l, p);
            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return fref;
            }
            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (FBCallback)checkObj(l, p);
                return fref;
            }
            LuaDelegate ld;
            checkType(l, -1, out ld);
            if (ld.d != null) {
                ua = (FBCallback)ld.d;
                return fref;
            }
            LuaDLL.lua_pop(l, 1);
            l = LuaState.get(l).L;
            ua = (a1) => {
                int error = pushTry(l);
                pushValue(l, a1);
                ld.pcall(1, error);
                LuaDLL.lua_settop(l, error - 1);
            };
            ld.d = ua;
            return fref;
        }

        /// <summary>
        /// Converts to the imported ResultsHandle type with the same one-argument wrapper. A
        /// LuaDelegate already cached as another type makes the cast on the reuse branch throw.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out ResultsHandle ua) {
            int fref = extractFunction(l, p);
            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return fref;
            }
            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (ResultsHandle)checkObj(l, p);
                return fref;
            }
            LuaDelegate ld;
            checkType(l, -1, out ld);
            if (ld.d != null) {
                ua = (ResultsHandle)ld.d;
                return fref;
            }
            LuaDLL.lua_pop(l, 1);
            l = LuaState.get(l).L;
            ua = (a1) => {
                int error = pushTry(l);
                pushValue(l, a1);
                ld.pcall(1, error);
                LuaDLL.lua_settop(l, error - 1);
            };
            ld.d = ua;
            return fref;
        }

        /// <summary>
        /// One-argument wrapper for SkeletonRenderer.SkeletonRendererDelegate; each invocation
        /// pushes only that one argument, so the Lua function sees a single parameter.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out SkeletonRenderer.SkeletonRendererDelegate ua) {
            int f = extractFunction(l, p);
            if (LuaDLL.lua_isnil(l, p))
            {
                ua = null; return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1)
            {
                ua = (SkeletonRenderer.SkeletonRendererDelegate)checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);
            if (ld.d != null)
            {
                ua = (SkeletonRenderer.SkeletonRendererDelegate)ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = (a1) =>
            {
                int error = pushTry(l);
                pushValue(l, a1);
                ld.pcall(1, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Converts a Lua function into a Comparison&lt;int&gt;. Unlike the void overloads, its
        /// wrapper must hand a result back to C#, and under the Comparison contract that result is
        /// negative, zero or positive.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out Comparison<int> ua) {
            int f = extractFunction(l, p);
            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }
            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (Comparison<int>)checkObj(l, p);
                return f;
            }
            LuaDelegate ld;
            checkType(l, -1, out ld);
            if (ld.d != null) {
                ua = (Comparison<int>)ld.d;
                return f;
            }
            LuaDLL.lua_pop(l, 1);
            l = LuaState.get(l).L;
            // Both integers are pushed in the order the caller passes them, so the Lua function
            // compares its first parameter against its second.
            ua = (a1, a2) => {
                int error = pushTry(l);
                pushValue(l, a1);
                pushValue(l, a2);
                ld.pcall(2, error);
                int ret;
                // The result is read from index error + 1 before the stack is trimmed, because
                // lua_settop(error - 1) removes that index. With error equal to 3, the int is
                // taken from index 4, and settop(2) then clears it.
                checkType(l, error + 1, out ret);
                LuaDLL.lua_settop(l, error - 1);
                return ret;
            };
            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Converts to a one-argument Predicate&lt;int&gt;. The wrapper turns the value at error +
        /// 1 into a bool with checkType, so the Lua function's value decides the predicate.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out Predicate<int> ua) {
            int f = extractFunction(l, p);
            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }
            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (Predicate<int>)checkObj(l, p);
                return f;
            }
            LuaDelegate ld;
            checkType(l, -1, out ld);
            if (ld.d != null) {
                ua = (Predicate<int>)ld.d;
                return f;
            }
            LuaDLL.lua_pop(l, 1);
            l = LuaState.get(l).L;
            ua = (a1) => {
                int error = pushTry(l);
                pushValue(l, a1);
                ld.pcall(1, error);
                bool ret;
                // This read has to come before the settop below for the same reason as in the
                // Comparison<int> wrapper: index error + 1 no longer exists afterwards.
                checkType(l, error + 1, out ret);
                LuaDLL.lua_settop(l, error - 1);
                return ret;
            };
            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Zero-argument callback: after pushTry the wrapper pushes nothing and calls pcall with a
        /// count of 0, so the Lua function gets no parameters.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out EventDelegate.Callback ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (EventDelegate.Callback) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (EventDelegate.Callback) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            // With no arguments, each invocation does only three things on the stack: pushTry, the
            // call and the trim back to error - 1.
            ua = () => {
                int error = pushTry(l);
                ld.pcall(0, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Same zero-argument conversion for SpringPanel.OnFinished, with stack handling unchanged.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out SpringPanel.OnFinished ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (SpringPanel.OnFinished) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (SpringPanel.OnFinished) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = () => {
                int error = pushTry(l);
                ld.pcall(0, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Needs its own overload even though its shape matches SpringPanel.OnFinished, because
        /// distinct delegate types cannot be cast to one another. The cast of a cached ld.d
        /// enforces the same rule at run time.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out SpringPosition.OnFinished ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (SpringPosition.OnFinished) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (SpringPosition.OnFinished) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = () => {
                int error = pushTry(l);
                ld.pcall(0, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Zero-argument conversion for UICamera.OnCustomInput; the built wrapper calls pcall with
        /// a count of 0.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out UICamera.OnCustomInput ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (UICamera.OnCustomInput) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (UICamera.OnCustomInput) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = () => {
                int error = pushTry(l);
                ld.pcall(0, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Zero-argument conversion for UICamera.OnScreenResize. Apart from the target type and the
        /// casts, it matches the UICamera.OnCustomInput overload.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out UICamera.OnScreenResize ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (UICamera.OnScreenResize) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (UICamera.OnScreenResize) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = () => {
                int error = pushTry(l);
                ld.pcall(0, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// One-argument conversion for UICenterOnChild.OnCenterCallback; the single argument is
        /// pushed by whichever pushValue matches its compile-time type.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out UICenterOnChild.OnCenterCallback ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (UICenterOnChild.OnCenterCallback) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (UICenterOnChild.OnCenterCallback) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = (a1) => {
                int error = pushTry(l);
                pushValue(l, a1);
                ld.pcall(1, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Two-argument wrapper: both values are pushed in order before pcall(2, error), so Lua
        /// receives them as two parameters in the order C# passes them.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out UIEventListener.BoolDelegate ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (UIEventListener.BoolDelegate) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (UIEventListener.BoolDelegate) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = (a1, a2) => {
                int error = pushTry(l);
                pushValue(l, a1);
                pushValue(l, a2);
                ld.pcall(2, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Two-argument conversion for UIEventListener.FloatDelegate. The wrapper ignores any Lua
        /// result, because settop(error - 1) discards it without reading.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out UIEventListener.FloatDelegate ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (UIEventListener.FloatDelegate) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (UIEventListener.FloatDelegate) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = (a1, a2) => {
                int error = pushTry(l);
                pushValue(l, a1);
                pushValue(l, a2);
                ld.pcall(2, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Two-argument conversion for UIEventListener.KeyCodeDelegate. Each argument's Lua form is
        /// decided by the pushValue that matches its static type.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out UIEventListener.KeyCodeDelegate ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (UIEventListener.KeyCodeDelegate) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (UIEventListener.KeyCodeDelegate) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = (a1, a2) => {
                int error = pushTry(l);
                pushValue(l, a1);
                pushValue(l, a2);
                ld.pcall(2, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Two-argument conversion for UIEventListener.ObjectDelegate, using the same push, call
        /// and trim sequence as the other two-argument event wrappers.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out UIEventListener.ObjectDelegate ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (UIEventListener.ObjectDelegate) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (UIEventListener.ObjectDelegate) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = (a1, a2) => {
                int error = pushTry(l);
                pushValue(l, a1);
                pushValue(l, a2);
                ld.pcall(2, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Two-argument conversion for UIEventListener.VectorDelegate; pcall is given a count of 2
        /// to match the two pushValue calls.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out UIEventListener.VectorDelegate ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (UIEventListener.VectorDelegate) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (UIEventListener.VectorDelegate) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = (a1, a2) => {
                int error = pushTry(l);
                pushValue(l, a1);
                pushValue(l, a2);
                ld.pcall(2, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Shares its short name with GoEventListener.VoidDelegate but is a separate type, so it
        /// has its own overload and its own cast of the cached ld.d.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out UIEventListener.VoidDelegate ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (UIEventListener.VoidDelegate) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (UIEventListener.VoidDelegate) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = (a1) => {
                int error = pushTry(l);
                pushValue(l, a1);
                ld.pcall(1, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Zero-argument conversion for UIGrid.OnReposition.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out UIGrid.OnReposition ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (UIGrid.OnReposition) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (UIGrid.OnReposition) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = () => {
                int error = pushTry(l);
                ld.pcall(0, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Three-argument conversion whose wrapper returns a char: the value at error + 1 is read
        /// as a char and handed back to whoever invoked the delegate.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out UIInput.OnValidate ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (UIInput.OnValidate) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (UIInput.OnValidate) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = (a1, a2, a3) => {
                int error = pushTry(l);
                pushValue(l, a1);
                pushValue(l, a2);
                pushValue(l, a3);
                ld.pcall(3, error);
                char ret;
                // Must be read before the settop below removes index error + 1. With error equal
                // to 7, the char comes from index 8, and settop(6) then drops it.
                checkType(l, error + 1, out ret);
                LuaDLL.lua_settop(l, error - 1);
                return ret;
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// One-argument conversion for UIPanel.OnClippingMoved.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out UIPanel.OnClippingMoved ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (UIPanel.OnClippingMoved) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (UIPanel.OnClippingMoved) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = (a1) => {
                int error = pushTry(l);
                pushValue(l, a1);
                ld.pcall(1, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Zero-argument conversion for UIPanel.OnGeometryUpdated; any Lua return value is
        /// discarded by the trim.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out UIPanel.OnGeometryUpdated ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (UIPanel.OnGeometryUpdated) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (UIPanel.OnGeometryUpdated) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = () => {
                int error = pushTry(l);
                ld.pcall(0, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// One-argument conversion for UIPopupList.LegacyEvent, with the usual pcall count of 1.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out UIPopupList.LegacyEvent ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (UIPopupList.LegacyEvent) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (UIPopupList.LegacyEvent) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = (a1) => {
                int error = pushTry(l);
                pushValue(l, a1);
                ld.pcall(1, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Zero-argument conversion for UIProgressBar.OnDragFinished.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out UIProgressBar.OnDragFinished ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (UIProgressBar.OnDragFinished) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (UIProgressBar.OnDragFinished) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = () => {
                int error = pushTry(l);
                ld.pcall(0, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Zero-argument conversion for UIScrollView.OnDragNotification; like every wrapper here,
        /// it keeps the stack balanced by trimming to error - 1 after the call.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out UIScrollView.OnDragNotification ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (UIScrollView.OnDragNotification) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (UIScrollView.OnDragNotification) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = () => {
                int error = pushTry(l);
                ld.pcall(0, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Zero-argument conversion for UITable.OnReposition. It is a distinct type from
        /// UIGrid.OnReposition, so a LuaDelegate cached for one cannot be reused for the other.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out UITable.OnReposition ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (UITable.OnReposition) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (UITable.OnReposition) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = () => {
                int error = pushTry(l);
                ld.pcall(0, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// One-argument conversion whose wrapper returns a bool read from error + 1, in the same
        /// way as the Predicate&lt;int&gt; overload.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out UIWidget.HitCheck ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (UIWidget.HitCheck) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (UIWidget.HitCheck) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = (a1) => {
                int error = pushTry(l);
                pushValue(l, a1);
                ld.pcall(1, error);
                bool ret;
                // Read before the trim; with error equal to 2, the bool comes from index 3, and
                // settop(1) removes it along with everything else pushed for the call.
                checkType(l, error + 1, out ret);
                LuaDLL.lua_settop(l, error - 1);
                return ret;
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Zero-argument conversion for UIWidget.OnDimensionsChanged.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out UIWidget.OnDimensionsChanged ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (UIWidget.OnDimensionsChanged) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (UIWidget.OnDimensionsChanged) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = () => {
                int error = pushTry(l);
                ld.pcall(0, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Five-argument conversion, the most arguments of any wrapper in this class. All five are
        /// pushed in order and pcall gets a count of 5.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out UIWidget.OnPostFillCallback ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (UIWidget.OnPostFillCallback) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (UIWidget.OnPostFillCallback) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = (a1, a2, a3, a4, a5) => {
                int error = pushTry(l);
                pushValue(l, a1);
                pushValue(l, a2);
                pushValue(l, a3);
                pushValue(l, a4);
                pushValue(l, a5);
                ld.pcall(5, error);
                // A single settop still clears every pushed value whatever the argument count;
                // with error equal to 2, settop(1) leaves one value on the stack.
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Three-argument conversion for UIWrapContent.OnInitializeItem; its arguments arrive in
        /// Lua in the same order as the C# parameters.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out UIWrapContent.OnInitializeItem ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (UIWrapContent.OnInitializeItem) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (UIWrapContent.OnInitializeItem) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = (a1, a2, a3) => {
                int error = pushTry(l);
                pushValue(l, a1);
                pushValue(l, a2);
                pushValue(l, a3);
                ld.pcall(3, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Converts to Comparison&lt;Transform&gt;. The two Transform arguments are pushed in
        /// order, and the int read from error + 1 becomes the comparison result.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out Comparison<Transform> ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (Comparison<Transform>) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (Comparison<Transform>) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = (a1, a2) => {
                int error = pushTry(l);
                pushValue(l, a1);
                pushValue(l, a2);
                ld.pcall(2, error);
                int ret;
                // Read before the trim; with error equal to 6, the int comes from index 7, and
                // settop(5) then removes it.
                checkType(l, error + 1, out ret);
                LuaDLL.lua_settop(l, error - 1);
                return ret;
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Three-argument conversion for Application.AdvertisingIdentifierCallback, with no value
        /// read back.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out Application.AdvertisingIdentifierCallback ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (Application.AdvertisingIdentifierCallback) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (Application.AdvertisingIdentifierCallback) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = (a1, a2, a3) => {
                int error = pushTry(l);
                pushValue(l, a1);
                pushValue(l, a2);
                pushValue(l, a3);
                ld.pcall(3, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Three-argument conversion for Application.LogCallback; the wrapper forwards all three
        /// parameters to Lua in their C# order.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out Application.LogCallback ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (Application.LogCallback) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (Application.LogCallback) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = (a1, a2, a3) => {
                int error = pushTry(l);
                pushValue(l, a1);
                pushValue(l, a2);
                pushValue(l, a3);
                ld.pcall(3, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// One-argument conversion for AudioClip.PCMReaderCallback. The single argument is pushed
        /// as one value with pushValue.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out AudioClip.PCMReaderCallback ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (AudioClip.PCMReaderCallback) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (AudioClip.PCMReaderCallback) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = (a1) => {
                int error = pushTry(l);
                pushValue(l, a1);
                ld.pcall(1, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// One-argument conversion for AudioClip.PCMSetPositionCallback.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out AudioClip.PCMSetPositionCallback ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (AudioClip.PCMSetPositionCallback) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (AudioClip.PCMSetPositionCallback) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = (a1) => {
                int error = pushTry(l);
                pushValue(l, a1);
                ld.pcall(1, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// One-argument conversion for AudioSettings.AudioConfigurationChangeHandler.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out AudioSettings.AudioConfigurationChangeHandler ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (AudioSettings.AudioConfigurationChangeHandler) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (AudioSettings.AudioConfigurationChangeHandler) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = (a1) => {
                int error = pushTry(l);
                pushValue(l, a1);
                ld.pcall(1, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// One-argument conversion for Camera.CameraCallback, built with the same closure over ld
        /// and the state's L.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out Camera.CameraCallback ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (Camera.CameraCallback) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (Camera.CameraCallback) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = (a1) => {
                int error = pushTry(l);
                pushValue(l, a1);
                ld.pcall(1, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Zero-argument conversion for Canvas.WillRenderCanvases.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out Canvas.WillRenderCanvases ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (Canvas.WillRenderCanvases) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (Canvas.WillRenderCanvases) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = () => {
                int error = pushTry(l);
                ld.pcall(0, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// One-argument conversion for CullingGroup.StateChanged.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out CullingGroup.StateChanged ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (CullingGroup.StateChanged) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (CullingGroup.StateChanged) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = (a1) => {
                int error = pushTry(l);
                pushValue(l, a1);
                ld.pcall(1, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Zero-argument conversion for Display.DisplaysUpdatedDelegate.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out Display.DisplaysUpdatedDelegate ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (Display.DisplaysUpdatedDelegate) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (Display.DisplaysUpdatedDelegate) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = () => {
                int error = pushTry(l);
                ld.pcall(0, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Zero-argument conversion for UnityAction. A LuaDelegate already cached as any other
        /// zero-argument type still fails the cast here, because matching shape is not enough.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out UnityAction ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (UnityAction) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (UnityAction) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = () => {
                int error = pushTry(l);
                ld.pcall(0, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Zero-argument conversion for Font.FontTextureRebuildCallback.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out Font.FontTextureRebuildCallback ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (Font.FontTextureRebuildCallback) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (Font.FontTextureRebuildCallback) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = () => {
                int error = pushTry(l);
                ld.pcall(0, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// One-argument conversion for RectTransform.ReapplyDrivenProperties.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out RectTransform.ReapplyDrivenProperties ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (RectTransform.ReapplyDrivenProperties) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (RectTransform.ReapplyDrivenProperties) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = (a1) => {
                int error = pushTry(l);
                pushValue(l, a1);
                ld.pcall(1, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// One-argument conversion whose argument is an array; the whole array goes to pushValue as
        /// a single value, so Lua receives one parameter, not one per element.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out Action<IAchievementDescription[]> ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (Action<IAchievementDescription[]>) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (Action<IAchievementDescription[]>) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = (a1) => {
                int error = pushTry(l);
                pushValue(l, a1);
                ld.pcall(1, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Same single-array conversion for Action&lt;IAchievement[]&gt;.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out Action<IAchievement[]> ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (Action<IAchievement[]>) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (Action<IAchievement[]>) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = (a1) => {
                int error = pushTry(l);
                pushValue(l, a1);
                ld.pcall(1, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Same single-array conversion for Action&lt;IScore[]&gt;.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out Action<IScore[]> ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (Action<IScore[]>) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (Action<IScore[]>) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = (a1) => {
                int error = pushTry(l);
                pushValue(l, a1);
                ld.pcall(1, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Same single-array conversion for Action&lt;IUserProfile[]&gt;.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out Action<IUserProfile[]> ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (Action<IUserProfile[]>) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (Action<IUserProfile[]>) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = (a1) => {
                int error = pushTry(l);
                pushValue(l, a1);
                ld.pcall(1, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// One-argument conversion for Action&lt;bool&gt;; the bool is pushed with pushValue, and
        /// nothing is read back.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out Action<bool> ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (Action<bool>) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (Action<bool>) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = (a1) => {
                int error = pushTry(l);
                pushValue(l, a1);
                ld.pcall(1, error);
                LuaDLL.lua_settop(l, error - 1);
            };

            ld.d = ua;
            return f;
        }

        /// <summary>
        /// Converts to Func&lt;bool&gt;, the only zero-argument delegate here that returns a value.
        /// </summary>
        internal static int checkDelegate(IntPtr l, int p, out Func<bool> ua) {
            int f = extractFunction(l, p);

            if (LuaDLL.lua_isnil(l, p)) {
                ua = null;
                return f;
            }

            if (LuaDLL.lua_isuserdata(l, p) == 1) {
                ua = (Func<bool>) checkObj(l, p);
                return f;
            }

            LuaDelegate ld;
            checkType(l, -1, out ld);

            if (ld.d != null) {
                ua = (Func<bool>) ld.d;
                return f;
            }

            LuaDLL.lua_pop(l, 1);

            l = LuaState.get(l).L;
            ua = () => {
                int error = pushTry(l);
                ld.pcall(0, error);
                bool ret;
                // With no arguments pushed, the value at error + 1 is read as the result. For
                // example, error equal to 4 reads index 5, and settop(3) then clears it.
                checkType(l, error + 1, out ret);
                LuaDLL.lua_settop(l, error - 1);
                return ret;
            };

            ld.d = ua;
            return f;
        }
    }
}
