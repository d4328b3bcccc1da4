/*
 * Unit tests for four algorithm classes, each called directly from C#. A 64-bit Mersenne Twister
 * is checked against known outputs and against the ranges and means of its real-number draws. A
 * comma-separated word filter is checked for finding, masking, existence and answering within a
 * time limit. A request hash is checked in its padded standard base64 form and its unpadded
 * URL-safe form. A polygon triangulator is checked by counting its triangles and summing their
 * signed areas. The Engine collection puts these tests with the other engine-using classes, so
 * xUnit does not run them in parallel with those.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Funny.SensitiveWord;
using Funny.Utility;
using MersenneTwister;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class AlgorithmTests
{
    /// <summary>
    /// Seeding with the four-word array and taking five UInt64 values must give exactly these
    /// numbers; any change to array seeding or to the output step changes all of them.
    /// </summary>
    [Fact]
    public void MT19937_SeededByArray_GivesPublishedOutputs()
    {
        var mt = new MT19937();
        mt.Seed(new ulong[] { 0x12345, 0x23456, 0x34567, 0x45678 });
        Assert.Equal(new ulong[] { 7266447313870364031, 4946485549665804864, 16945909448695747420,
            16394063075524226720, 4873882236456199058 }, Enumerable.Range(0, 5).Select(i => mt.UInt64()).ToArray());
    }

    /// <summary>
    /// Seed(5489) must give the same state as a generator that was never seeded, which the test
    /// shows by comparing the two generators' 10000th outputs. Int63 must be the 64-bit draw
    /// shifted right by one bit. Real1, Real2 and Real3 must fall in [0,1], [0,1) and (0,1), each
    /// with a mean near one half.
    /// </summary>
    [Fact]
    public void MT19937_SeedByValue_Int63_AndRealRanges()
    {
        // C++ [rand.predef]: the 10000th output of MT19937-64 with its default seed 5489.
        var byValue = new MT19937();
        byValue.Seed(5489UL);
        var unseeded = new MT19937();
        ulong a = 0, b = 0;
        // Both generators are stepped in lockstep and only the last pair is kept, so a and b end
        // up holding the 10000th outputs.
        for (int i = 0; i < 10000; i++) { a = byValue.UInt64(); b = unseeded.UInt64(); }
        Assert.Equal(9981545732273789042UL, a);
        Assert.Equal(a, b);

        var mt = new MT19937();
        mt.Seed(5489UL);
        // 14514284786278117030 is the first 64-bit output for seed 5489. Shifting it right once
        // drops its low bit and clears the sign bit, which is what Int63 must return.
        Assert.Equal((long)(14514284786278117030UL >> 1), mt.Int63());
        double s1 = 0, s2 = 0, s3 = 0;
        const int n = 4000;
        for (int i = 0; i < n; i++)
        {
            Assert.True(mt.Int63() >= 0);
            double r1 = mt.Real1(), r2 = mt.Real2(), r3 = mt.Real3();
            Assert.InRange(r1, 0.0, 1.0);
            Assert.True(r2 >= 0.0 && r2 < 1.0);
            Assert.True(r3 > 0.0 && r3 < 1.0);
            s1 += r1; s2 += r2; s3 += r3;
        }
        // With 4000 uniform draws the standard error of the mean is about 0.29/63 ≈ 0.0046, so the
        // 0.47..0.53 window is roughly six and a half errors wide on each side.
        Assert.InRange(s1 / n, 0.47, 0.53);
        Assert.InRange(s2 / n, 0.47, 0.53);
        Assert.InRange(s3 / n, 0.47, 0.53);
    }

    /// <summary>
    /// Builds a filter from one comma-separated list passed to setWorlds.
    /// </summary>
    static SensitiveWord Words(string list)
    {
        var w = new SensitiveWord();
        w.setWorlds(list);
        return w;
    }

    [Fact]
    public void SensitiveWord_FindsReplacesAndTellsExistence()
    {
        var w = Words("bad,worse,evil");
        Assert.Equal("worse", w.find("it got worse, then bad"));
        // replace puts one asterisk per character of each match, so worse becomes five stars and
        // each bad becomes three.
        Assert.Equal("it got *****, then *** and ***", w.replace("it got worse, then bad and bad"));
        Assert.True(w.exist("pure evil"));
        Assert.False(w.exist("all good"));
        // A word broken by a space does not match, and find then returns the empty string, not
        // null.
        Assert.Equal(string.Empty, w.find("ba d"));

        // Two lists parsed at once each reach their own filter; a null list matches nothing.
        var first = Words(new string('x', 100000) + ",apple");
        var second = Words("pear");
        // Each query runs through Within, so a filter that blocks fails the test after five
        // seconds instead of hanging the run.
        Assert.Equal("pear", Within(() => second.find("an apple, a pear")));
        Assert.Equal("apple", Within(() => first.find("an apple, a pear")));
        Assert.False(Within(() => Words(null).exist("anything")));
    }

    /// <summary>
    /// Runs the query on a pool thread and waits at most 5000 ms. Result is read only after the
    /// wait has succeeded, so reading it does not block again.
    /// </summary>
    static T Within<T>(Func<T> query)
    {
        var task = Task.Run(query);
        Assert.True(task.Wait(5000), "the filter answered");
        return task.Result;
    }

    [Fact]
    public void SensitiveWord_ShorterPrefixWins_MatchesRestartInsideWords_StrayCommasHarmless()
    {
        // With both abc and ab listed, the shorter ab is reported for xabcd.
        Assert.Equal("ab", Words("abc,ab").find("xabcd"));
        // The empty entries from the leading, doubled and trailing commas add no word, and the
        // repeated ab changes nothing.
        var w = Words(",ab,,abc,ab,");
        Assert.Equal("ab", w.find("abc"));
        // In aab the attempt from the first a fails at the second a, and matching restarts there
        // to find ab.
        Assert.Equal("ab", Words("ab").find("aab"));
        // In ababc the attempt from index 0 fails at index 2, and matching restarts there to find
        // abc.
        Assert.Equal("abc", Words("abc").find("ababc"));
        // The hyphen breaks ab, so nothing is found.
        Assert.Equal(string.Empty, w.find("a-b"));
    }

    /// <summary>
    /// The one-string hashCode gives the padded standard base64 of the string's SHA-256. The
    /// four-argument form hashes sig, key and the two numbers joined into that same string, and
    /// gives the URL-safe alphabet with the padding stripped.
    /// </summary>
    [Fact]
    public void RequestCode_BothHashForms()
    {
        // "sigkey421700000002" hashes to base64 holding '+', '/' and the '=' pad.
        string std = Convert.ToBase64String(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("sigkey421700000002")));
        Assert.Contains("+", std);
        Assert.Contains("/", std);
        Assert.EndsWith("=", std);
        Assert.Equal(std, RequestCode.hashCode("sigkey421700000002"));
        Assert.Equal(std.TrimEnd('=').Replace('+', '-').Replace('/', '_'), RequestCode.hashCode("sig", "key", 42, 1700000002));
    }

    /// <summary>
    /// Half the 2D cross product of b−a and c−a. It is positive for counter-clockwise triangles and
    /// negative for clockwise ones, and its size is the area; for (0,0), (1,0), (0,1) it gives 0.5.
    /// </summary>
    static float Signed(Vector2 a, Vector2 b, Vector2 c)
    {
        return ((b.x - a.x) * (c.y - a.y) - (b.y - a.y) * (c.x - a.x)) * 0.5f;
    }

    [Fact]
    public void Triangulator_CoversConcavePolygonInEitherWinding()
    {
        // An L shape of area 3 with a reflex corner at (1,1).
        var ccw = new[] { new Vector2(0, 0), new Vector2(2, 0), new Vector2(2, 1), new Vector2(1, 1), new Vector2(1, 2), new Vector2(0, 2) };
        // The same L shape is tried in both orders, so the triangulator must handle either winding
        // and still emit clockwise triangles.
        foreach (var pts in new[] { ccw, ccw.Reverse().ToArray() })
        {
            int[] t = Triangulator.Triangulate(pts);
            // A simple polygon with n vertices splits into n−2 triangles, so six points give four
            // triangles and twelve indices.
            Assert.Equal(3 * (pts.Length - 2), t.Length);
            float area = 0;
            for (int i = 0; i < t.Length; i += 3)
            {
                float s = Signed(pts[t[i]], pts[t[i + 1]], pts[t[i + 2]]);
                Assert.True(s < 0, "every triangle comes out clockwise");
                // Subtracting the negative signed areas adds up their sizes. A gap or an overlap
                // would move the total away from 3 at four decimal places.
                area -= s;
            }
            Assert.Equal(3f, area, 4);
        }
    }

    [Fact]
    public void Triangulator_TooFewOrCollinearPointsGiveNoTriangles()
    {
        // Two points make no triangle, and four collinear points enclose zero area; both give an
        // empty index array.
        Assert.Empty(Triangulator.Triangulate(new[] { new Vector2(0, 0), new Vector2(1, 1) }));
        Assert.Empty(Triangulator.Triangulate(new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(2, 0), new Vector2(3, 0) }));
    }
}
