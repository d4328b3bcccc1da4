/*
 * Tests Assist.Compress. Zip packs a folder, and Unzip, or UnzipByBytes over a WWW that has read a
 * local file, extracts it on a worker that sets the static over flag. Each test instance gets its
 * own temporary folder, made in the constructor and deleted by Dispose. ZipSample builds a top
 * file, a nested file and an empty folder, and AssertSample checks all three after extraction. A
 * last test builds an archive whose entry names climb out of the target.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Assist;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class CompressTests : IDisposable
{
    readonly string tmp = Path.Combine(Path.GetTempPath(), "compress-" + Guid.NewGuid().ToString("N"));

    public CompressTests() { Directory.CreateDirectory(tmp); }
    public void Dispose() { Directory.Delete(tmp, true); }

    static void WaitOver()
    {
        // Polls the static flag every 10 ms for at most 500 rounds, about five seconds, before
        // failing.
        for (int i = 0; i < 500 && !Compress.over; i++) Thread.Sleep(10);
        Assert.True(Compress.over, "unzip worker finished");
    }

    string ZipSample()
    {
        string src = Path.Combine(tmp, "src");
        Directory.CreateDirectory(Path.Combine(src, "a", "b"));
        Directory.CreateDirectory(Path.Combine(src, "empty"));
        File.WriteAllText(Path.Combine(src, "top.txt"), "top");
        File.WriteAllBytes(Path.Combine(src, "a", "b", "deep.bin"), new byte[5000]);
        string zip = Path.Combine(tmp, "pack.zip");
        Compress.Zip(zip, src);
        return zip;
    }

    static void AssertSample(string dir)
    {
        Assert.Equal("top", File.ReadAllText(Path.Combine(dir, "top.txt")));
        Assert.Equal(5000, File.ReadAllBytes(Path.Combine(dir, "a", "b", "deep.bin")).Length);
        Assert.True(Directory.Exists(Path.Combine(dir, "empty")));
    }

    [Fact]
    public void ZipsAFolder_UnzipsTheFileOnAWorker()
    {
        string zip = ZipSample();
        // The target ends with a slash, which is how every Unzip call here gives its folder.
        string dir = Path.Combine(tmp, "out") + "/";
        Compress.Unzip(zip, dir);
        WaitOver();
        AssertSample(dir);

        // A cut archive ends the worker with an error, and over is still set.
        File.WriteAllBytes(zip + ".cut", File.ReadAllBytes(zip).Take(40).ToArray());
        Compress.Unzip(zip + ".cut", Path.Combine(tmp, "cut") + "/");
        WaitOver();
    }

    [Fact]
    public void UnzipsTheBytesOfAWWWReadingALocalFile()
    {
        EngineStandIn.Reset();
        string zip = ZipSample();
        var www = new WWW("file://" + zip);
        // Steps frames until isDone, for at most 100 frames.
        for (int i = 0; i < 100 && !www.isDone; i++) EngineStandIn.Frame();
        string dir = Path.Combine(tmp, "www") + "/";
        Compress.UnzipByBytes(www, dir);
        WaitOver();
        AssertSample(dir);
    }

    [Fact]
    public void EntriesPointingOutsideTheTargetAreSkipped()
    {
        string zip = Path.Combine(tmp, "evil.zip");
        using (var zs = new ZipOutputStream(File.Create(zip)))
        {
            // With the target x/out, the first two names both resolve to the folder x above it;
            // only ok.txt lies inside the target.
            foreach (string name in new[] { "../evil.txt", "sub/../../evil2.txt", "ok.txt" })
            {
                zs.PutNextEntry(new ZipEntry(name));
                byte[] data = { 1, 2, 3 };
                zs.Write(data, 0, data.Length);
            }
        }
        string dir = Path.Combine(tmp, "x", "out") + "/";
        Compress.Unzip(zip, dir);
        WaitOver();
        Assert.Equal(3, File.ReadAllBytes(dir + "ok.txt").Length);
        Assert.False(File.Exists(Path.Combine(tmp, "x", "evil.txt")));
        Assert.False(File.Exists(Path.Combine(tmp, "x", "evil2.txt")));
    }
}
