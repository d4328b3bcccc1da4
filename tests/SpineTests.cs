/*
 * Drives Spine slot, bone, bone-follower, animation and animator objects from a Lua script and
 * checks the results on the C# side. The test builds a two-bone skeleton and a one-timeline
 * animation and passes them to the script's setup function, which keeps them in Lua globals. Each
 * later script call works on those globals, in order: colour, move, follow, animate. The follower
 * checks rely on move having placed the bone first, and animate fills the event list of the
 * animator that setup received.
 */
using System.Collections.Generic;
using System.Linq;
using Spine;
using Spine.Unity;
using UnityEngine;
using Xunit;
using Event = Spine.Event;

/// <summary>
/// Tests in one xUnit collection never run in parallel, so they cannot disturb each other's frames
/// or engine state.
/// </summary>
[Collection("Engine")]
public class SpineTests
{
    // A timeline that records each call and fires an event.
    class Recorder : Timeline
    {
        /// <summary>
        /// Each entry is last&gt;time@alpha exactly as passed in, so the test can see how Apply
        /// wrapped the time and what weight Mix passed.
        /// </summary>
        public readonly List<string> got = new List<string>();
        public void Apply(Skeleton s, float last, float time, ExposedList<Event> events, float alpha)
        {
            got.Add(last + ">" + time + "@" + alpha);
            // Each call adds one event, so two calls leave two events in the list.
            events.Add(new Event("hit", time));
        }
    }

    const string Script = @"
local X = Spine.Unity.SkeletonExtensions
function init() end
function setup(slot, bone, anim, follower, animator) S, B, A, F, N = slot, bone, anim, follower, animator end
function colour(c32)
  local c = { r = 0.25, g = 0.5, b = 0.75, a = 1 }
  S:SetColor(c)
  local r = S.R
  X.SetColor(S, c32)
  local g = S.G
  X.SetColor(S.Skeleton, c)
  local a = S.A
  S:SetColorToSetupPose()
  return { r = r, g = g, a = a, setup = S.R, sk = X.GetColor(S.Skeleton).r }
end
function move(x, y, t)
  X.SetPosition(B, { x = x, y = y })
  local sp, w = X.GetSkeletonSpacePosition(B), X.GetWorldPosition(B, t)
  return { spx = sp.x, spy = sp.y, wx = w.x, wy = w.y }
end
function follow()
  F.boneName = 'hand'
  F.SkeletonRenderer = N
  N:Initialize(false)
  return F.valid
end
function animate()
  local sk = S.Skeleton
  A:Apply(sk, 0, 2.5, true, N.events)
  A:Mix(sk, 2.5, 3, false, N.events, 0.25)
  N.layerMixModes = { 1, 0 }
  return { name = A.Name, dur = A.Duration, events = N.events, mode = N.layerMixModes[1], n = N.layerMixModes.Length }
end";

    [Fact]
    public void Lua_DrivesSlotBoneFollowerAnimationAndAnimator()
    {
        LuaScene.Start(Script);
        var sk = new Skeleton();
        var root = new Bone("root", sk, null) { X = 1, Rotation = 90 };
        var hand = new Bone("hand", sk, root);
        var slot = new Slot(new SlotData("body") { R = .5f, A = .8f }, hand);
        var rec = new Recorder();
        var lines = new ExposedList<Timeline>();
        lines.Add(rec);
        var go = new GameObject("skeleton");
        go.transform.position = new Vector3(10, 0, 0);
        var animator = go.AddComponent<SkeletonAnimator>();
        animator.skeleton = sk;
        var follower = new GameObject("follower").AddComponent<BoneFollower>();
        LuaScene.Call("setup", slot, hand, new Spine.Animation("walk", lines, 2), follower, animator);

        // Slot colour from a Lua table and a Color32, then back to the setup pose; the skeleton's own colour as a table.
        var c = (SLua.LuaTable)LuaScene.Call("colour", new Color32(0, 51, 0, 255));
        Assert.Equal(.25, (double)c["r"], 4);
        // The Color32 green channel 51 becomes 51 / 255 = 0.2.
        Assert.Equal(.2, (double)c["g"], 4);
        Assert.Equal(1, (double)c["a"], 4);
        // The setup pose restores R = .5 and A = .8 from the SlotData.
        Assert.Equal(.5, (double)c["setup"], 4);
        Assert.Equal(.8f, slot.A);
        Assert.Equal(.25, (double)c["sk"], 4);

        // hand at local (2, 0) under root at (1, 0) turned 90 degrees: (1, 2) in the skeleton, (11, 2) in the world.
        var m = (SLua.LuaTable)LuaScene.Call("move", 2, 0, go.transform);
        Assert.Equal(new[] { 1.0, 2, 11, 2 }, new[] { "spx", "spy", "wx", "wy" }.Select(k => System.Math.Round((double)m[k], 4)));

        // The follower moves onto the bone each frame, and again when the bone moves.
        Assert.Equal(true, LuaScene.Call("follow"));
        EngineStandIn.Frame();
        Vector3 p = follower.transform.position;
        Assert.Equal(11, p.x, 4);
        Assert.Equal(2, p.y, 4);
        Assert.Equal(90, follower.transform.eulerAngles.z, 2);
        // Local (0, 3) turned 90 degrees is (-3, 0); adding root's (1, 0) gives (-2, 0), and the
        // object's x of 10 gives (8, 0) in the world.
        LuaScene.Call("move", 0, 3, go.transform);
        EngineStandIn.Frame();
        p = follower.transform.position;
        Assert.Equal(8, p.x, 4);
        Assert.Equal(0, p.y, 4);

        // Apply loops 2.5 s back into the 2 s animation; Mix passes its weight; both fire into the animator's events.
        var a = (SLua.LuaTable)LuaScene.Call("animate");
        // With looping on, 0 and 2.5 wrap modulo the 2 s duration to 0 and 0.5, with full weight
        // 1. Mix does not loop here, so it passes 2.5 and 3 unchanged, with weight 0.25.
        Assert.Equal(new[] { "0>0.5@1", "2.5>3@0.25" }, rec.got);
        Assert.Equal("walk", a["name"]);
        Assert.Equal(2, (double)a["dur"], 4);
        Assert.Same(animator.events, a["events"]);
        Assert.Equal(2, animator.events.Count);
        // Lua index 1 is the first element, and Lua numbers come back to C# as long.
        Assert.Equal(1L, a["mode"]);
        Assert.Equal(2L, a["n"]);
        Assert.Equal(new[] { SkeletonAnimator.MixMode.Mix, SkeletonAnimator.MixMode.Apply }, animator.layerMixModes);
    }
}
