using System;
using System.Collections.Generic;
using Funny.Map;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class MapTests
{
    [Fact]
    public void Line_GeometryAndLinks()
    {
        // The arguments read as (x1, y1, x2, y2): points (2,5) and (0,1) give slope a = 4 / 2 = 2
        // and y = 2x + 1, so GetY(1) = 3 and GetX(3) = (3 - 1) / 2 = 1.
        var l = new Line(2, 5, 0, 1);
        Assert.Equal(2f, l.a, 5);
        Assert.Equal(3f, l.GetY(1), 5);
        Assert.Equal(1f, l.GetX(3), 5);
        // At x = 1 the line sits at y = 3, so GetWeight is positive for a point above it (y = 4)
        // and negative for one below (y = 2).
        Assert.True(l.GetWeight(1, 4) > 0 && l.GetWeight(1, 2) < 0);
        // atan(2) in degrees.
        Assert.Equal(63.4349f, l.angle, 3);
        var down = new Line(0, 0, 1, -1);
        // A falling line of slope -1 reports 45, not -45.
        Assert.Equal(45f, down.angle, 4);
        // Ids are handed out in construction order, one apart.
        Assert.Equal(l.id + 1, down.id);
        // The x range is closed over 0..2 and the y range over 1..5, the spans of the two
        // endpoints.
        Assert.True(l.ContainsX(0) && l.ContainsX(2) && !l.ContainsX(2.01f));
        Assert.True(l.ContainsY(5) && !l.ContainsY(0.5f));

        // LineNodeHandler carries the edge flags a map line is given.
        EngineStandIn.Reset();
        var node = new GameObject("node").AddComponent<LineNodeHandler>();
        node.isRightEdgeInMap = true;
        // Only the right flag was set on the node, so the line takes left false and right true.
        l.SetEdgeInMap(node.isLeftEdgeInMap, node.isRightEdgeInMap);
        Assert.True(!l.isLeftEdgeInMap && l.isRightEdgeInMap);

        var m = new Line(2, 5, 4, 0);
        l.SetRight(m);
        m.SetLeft(l);
        Assert.Same(m, l.right);
        // A side that is already linked refuses a second Set call with an Exception of this
        // message, on either side.
        Assert.Equal("right error", Assert.Throws<Exception>(() => l.SetRight(m)).Message);
        Assert.Equal("left error", Assert.Throws<Exception>(() => m.SetLeft(l)).Message);
        // SetLink assigns both sides at once without that check, so it can overwrite left and
        // clear right with null.
        l.SetLink(m, null);
        Assert.Same(m, l.left);
        Assert.Null(l.right);
    }

    [Fact]
    public void Lines_BucketsSpanTwoUnitsAndPrint()
    {
        var lines = new Lines();
        // Buckets are floor(x / 2): x from 3 to 7 gives floor(1.5) = 1 through floor(3.5) = 3.
        var a = new Line(3, 0, 7, 1);    // buckets 1..3
        var b = new Line(-3, 0, -1, 1);  // buckets -2..-1
        lines.AddLine(a);
        lines.AddLine(b);
        Assert.Equal(-3f, lines.minX);
        Assert.Equal(7f, lines.maxX);
        // 2.5 falls in bucket 1 and 7.9 in bucket 3, both holding a; 8 is bucket 4, past every
        // line, so the lookup gives null rather than an empty list.
        Assert.Equal(new List<Line> { a }, lines.getLines(2.5f));
        Assert.Equal(new List<Line> { a }, lines.getLines(7.9f));
        Assert.Null(lines.getLines(8f));
        // Negative x floors downward: -0.1 is bucket -1, -4 is bucket -2, and -4.1 is bucket -3,
        // which is empty.
        Assert.Equal(new List<Line> { b }, lines.getLines(-0.1f));
        Assert.Equal(new List<Line> { b }, lines.getLines(-4f));
        Assert.Null(lines.getLines(-4.1f));
        // An empty bucket is looked up again once a line lands in it.
        Assert.Null(lines.getLines(0.5f));
        var c = new Line(0, 0, 1, 1);
        lines.AddLine(c);
        Assert.Equal(new List<Line> { c }, lines.getLines(0.5f));

        EngineStandIn.Reset();
        var logs = new List<string>();
        Application.LogCallback h = (s, st, t) => logs.Add(s);
        Application.logMessageReceived += h;
        try { lines.Print(); } finally { Application.logMessageReceived -= h; }
        // Print writes a single log entry covering every bucket, each as its key, the line as
        // x1,x2,y1,y2 and a separator.
        Assert.Contains("key: -2\n-3,-1,0,1\n=======\n", Assert.Single(logs));
        Assert.Contains("key: 3\n3,7,0,1\n=======\n", logs[0]);
    }

    [Fact]
    public void MapClip_SizeFromMeshBoundsScaledByParent()
    {
        EngineStandIn.Reset();
        var parent = new GameObject("item");
        // With no ItemLocked child, or one without a mesh, the size is zero.
        Assert.Equal(new Vector2(0, 0), MapClip.GetClipSize(parent.transform));
        var locked = LuaScene.Go("ItemLocked", parent);
        Assert.Equal(new Vector2(0, 0), MapClip.GetClipSize(parent.transform));
        var mesh = new Mesh();
        mesh.bounds = new Bounds(new Vector3(0, 0, 0), new Vector3(2, 4, 6));
        locked.AddComponent<MeshFilter>().sharedMesh = mesh;
        parent.transform.localScale = new Vector3(0.5f, 2, 3);
        // The mesh bounds size (2, 4) scaled by the parent's local x and y scale (0.5, 2) gives
        // (1, 8); the z size and scale play no part.
        Assert.Equal(new Vector2(1, 8), MapClip.GetClipSize(parent.transform));
    }

    [Fact]
    public void MapLayer_LayersFromProjectSettings_SetLayerReachesEveryDescendant()
    {
        EngineStandIn.Reset();
        var masks = new[] { MapLayer.RoleMask, MapLayer.MyUIMask, MapLayer.SkillMask, MapLayer.GuideMask, MapLayer.NGUIMask, MapLayer.MapCloseShotMask };
        // Their places in ProjectSettings/TagManager.asset, blank layers counted.
        Assert.Equal(new[] { 12, 13, 14, 15, 16, 11 }, masks);

        var root = new GameObject("root");
        var leaf = LuaScene.Go("b", LuaScene.Go("a", root));
        var side = LuaScene.Go("c", root);
        root.layer = MapLayer.RoleMask;
        MapLayer.SetLayer(root.transform, MapLayer.SkillMask);
        // The middle node a is checked through leaf's parent; the root's earlier layer is
        // overwritten as well.
        Assert.All(new[] { root, leaf, leaf.transform.parent.gameObject, side }, g => Assert.Equal(MapLayer.SkillMask, g.layer));
    }

    [Fact]
    public void MapItemColor_PalettesByName()
    {
        EngineStandIn.Reset();
        var item = new MapItemColor();
        var red = new Color(1, 0, 0, 1);
        var grey = new Color(0.5f, 0.5f, 0.5f, 1);
        item.colors.Add("tree", new Color4(red, red, red, red));
        item.colors["rock"] = new Color4(red, red, red, grey);
        var tree = new Color4(grey, red, red, red);
        item.colors["tree"] = tree;
        // Replacing tree's value keeps its first place in the key order.
        Assert.Equal(new List<string> { "tree", "rock" }, item.colors.GetKeys());
        Assert.Equal(grey, item.colors["rock"].color3);
        Assert.True(item.colors.ContainsKey("rock"));
        Assert.Same(tree, item.colors.Remove("tree"));
        Assert.False(item.colors.ContainsKey("tree"));
        // A missing key reads as null instead of throwing, and Remove returns the removed value,
        // or null when nothing was there.
        Assert.Null(item.colors["tree"]);
        Assert.Null(item.colors.Remove("tree"));
        Assert.Equal(new List<string> { "rock" }, item.colors.GetKeys());
    }
}
