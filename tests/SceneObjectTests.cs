using System.Linq;
using Funny.Lua;
using Funny.Utility;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class SceneObjectTests
{
    [Fact]
    public void Pendant_MovesPendantsOntoBones_SetsLayer_DiesWithIt()
    {
        EngineStandIn.Reset();
        var role = new GameObject("role");
        var root = LuaScene.Go("root", role);
        var hand = LuaScene.Go("hand", LuaScene.Go("ring", root));
        var finger = LuaScene.Go("ringfinger", root);
        var box = new GameObject("box");
        var ring = LuaScene.Go("ring", box);
        var stone = LuaScene.Go("stone", ring);
        var gem = LuaScene.Go("gem", box);

        var p = new GameObject("pendant").AddComponent<Pendant>();
        // Each path is a bone under RoleRoot plus, as its last segment, the name of a pendant in
        // the box: ring goes under root/ring/hand and gem under root/ringfinger, while
        // root/nothing matches neither and is skipped.
        p.HangingPoint = new[] { "root/ring/hand/ring", "root/ringfinger/gem", "root/nothing" };
        p.PendantBox = box;
        p.Pendants = new[] { ring, gem };
        p.RoleRoot = role;
        Assert.Same(hand.transform, ring.transform.parent);
        Assert.Same(finger.transform, gem.transform.parent);
        // Once all four properties are set, both pendants have left the box.
        Assert.Equal(0, box.transform.childCount);

        p.setLayer(9);
        Assert.All(new[] { ring, stone, gem }, g => Assert.Equal(9, g.layer));
        // The layer reaches the pendants and their children, such as stone, but not the box.
        Assert.Equal(0, box.layer);

        Object.Destroy(p.gameObject);
        EngineStandIn.Frame();
        Assert.True(UnityObject.IsNull(ring) && UnityObject.IsNull(gem) && UnityObject.IsNull(stone));
        // Destroying the Pendant's object takes the hung pendants and their children with it, but
        // leaves the bones.
        Assert.False(UnityObject.IsNull(hand));
    }

    [Fact]
    public void Pendant_BoxPathCutsOnlyTheLastSegment()
    {
        EngineStandIn.Reset();
        var p = new GameObject("p").AddComponent<Pendant>();
        Assert.Equal("root/ring/hand", p.getHangingPointBoxPath("root/ring/hand/ring"));
        Assert.Equal("root/ringfinger", p.getHangingPointBoxPath("root/ringfinger/ring"));
        // With no slash the whole path comes back.
        Assert.Equal("ring", p.getHangingPointBoxPath("ring"));
    }

    [Fact]
    public void UnityObject_IsNull_CountsDestroyedObjectsAsNull()
    {
        EngineStandIn.Reset();
        var go = new GameObject("go");
        var filter = go.AddComponent<MeshFilter>();
        Assert.True(UnityObject.IsNull(null));
        Assert.False(UnityObject.IsNull(go));
        Object.Destroy(go);
        EngineStandIn.Frame();
        Assert.True(UnityObject.IsNull(go));
        // A component of a destroyed object counts as null too.
        Assert.True(UnityObject.IsNull(filter));
    }

    [Fact]
    public void DetectLeaks_CountsLiveObjectsByTypeSortedAndAligned()
    {
        EngineStandIn.Reset();
        var a = new GameObject("a");
        new GameObject("b").AddComponent<MeshFilter>();
        string[] lines = DetectLeaks.GetTrace().Split('\n');
        // Each line is a type name padded to a fixed width, then its count.
        Assert.Contains("GameObject                     : 2", lines);
        Assert.Contains("MeshFilter                     : 1", lines);
        Assert.Equal(lines.OrderBy(s => s).ToArray(), lines);

        Object.Destroy(a);
        EngineStandIn.Frame();
        Assert.Contains("GameObject                     : 1", DetectLeaks.GetTrace().Split('\n'));
    }
}
