/*
 * Runs tween sample components frame by frame and checks the values they produce. One eases a move
 * to x = 2 and back, one turns a quarter turn with overshoot and back, and an info panel prints
 * its labels each frame and opens a URL when its label is clicked. Each test goes through Run,
 * which resets the engine, adds the component to a fresh object and reads a transform value after
 * each frame.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class TweenSceneTests
{
    // x[j]: the value after frame j + 1, when the tween has run j frames (0.02 s each).
    static float[] Run<T>(int frames, Func<Transform, float> read) where T : Component
    {
        EngineStandIn.Reset();
        Transform t = new GameObject(typeof(T).Name).AddComponent<T>().transform;
        var x = new float[frames];
        for (int j = 0; j < frames; j++) { EngineStandIn.Frame(); x[j] = read(t); }
        return x;
    }

    [Fact]
    public void MoveSample_WaitsEasesToTwoAndBack()
    {
        float[] x = Run<MoveSample>(106, t => t.position.x); // p = (j - 5) / 50
        Assert.All(x.Take(6), v => Assert.Equal(0f, v));
        Assert.True(x[6] > 0);
        Assert.True(x[15] - x[5] < .05 && x[55] - x[45] < .05, "slow at the ends");
        Assert.True(x[35] - x[25] > 1.4, "fast in the middle");
        Assert.Equal(1, x[30], 3);
        // p = 1 at j = 55 gives the far end; x[80] is p = 1.5, halfway back, and x[105] is p = 2,
        // home.
        Assert.Equal(2, x[55], 3);
        Assert.Equal(1, x[80], 3);
        Assert.Equal(0, x[105], 3);
    }

    [Fact]
    public void RotateSample_QuarterTurnAndBackWithOvershoot()
    {
        // Maps angles to [-180, 180), so a dip to 351 degrees reads as -9.
        float[] x = Run<RotateSample>(121, t => (t.eulerAngles.x + 540) % 360 - 180); // p = (j - 20) / 50
        Assert.All(x.Take(21), v => Assert.Equal(0f, v, 3));
        Assert.InRange(x.Take(45).Min(), -9.5f, -8.5f); // easeInOutBack dips ~10% below the start
        Assert.InRange(x.Max(), 98.5f, 99.5f); // and passes the end by ~10%
        Assert.Equal(90, x[70], 2);
        Assert.Equal(0, x[120], 2);
    }

    [Fact]
    public void SampleInfo_ShowsLabelsEachFrame_ClickOpensSite()
    {
        const string url = "http://itween.pixelplacement.com";
        var output = new StringWriter();
        TextWriter old = Console.Out;
        // Console.Out is put back in finally so a failed assert cannot leave later tests writing
        // into this buffer.
        Console.SetOut(output);
        try
        {
            Run<SampleInfo>(2, t => 0);
            Assert.Null(Application.lastOpenedURL);
            GUILayout.QueueClick(url);
            EngineStandIn.Frame();
        }
        finally { Console.SetOut(old); }
        string[] lines = output.ToString().Split('\n').Select(s => s.TrimEnd('\r')).ToArray();
        // Two frames in Run plus the click frame make three frames, so each label appears three
        // times.
        Assert.Equal(3, lines.Count(s => s.StartsWith("iTween can spin, shake, punch")));
        Assert.Equal(3, lines.Count(s => s.StartsWith("iTween works with C#") && s.EndsWith("visit:")));
        Assert.Equal(url, Application.lastOpenedURL);
    }
}
