using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Does Unity's part for one scene script: puts the named component on a new GameObject, points
/// the streaming assets at StreamingAssets/ and runs frames through the engine stand-in.
/// Usage: Example.exe Component [frames] [button text to click]
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.Error.WriteLine("usage: Example.exe MainLua|MainTest|Funny.Editors.RoleEditor|MoveSample|RotateSample|SampleInfo [frames] [button text to click]");
            return 2;
        }
        Type type = typeof(MainLua).Assembly.GetType(args[0]);
        if (type == null)
        {
            Console.Error.WriteLine("no scene script named " + args[0]);
            return 2;
        }
        int frames = args.Length > 1 ? int.Parse(args[1]) : 100;
        if (args.Length > 2)
        {
            GUILayout.QueueClick(args[2]);
        }
        Application.streamingAssetsPath = Path.GetFullPath("StreamingAssets");
        new GameObject(type.Name).AddComponent(type);
        int ran = EngineStandIn.Run(frames);
        Console.WriteLine(ran + " frames run");
        return 0;
    }
}
