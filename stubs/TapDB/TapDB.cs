// Stand-in for TapDB (analytics): counts and logs the pause/resume it is told of. Nothing is sent.
using System;

public static class TapDB
{
    public static int StopCount, ResumeCount;

    public static void onStop() { StopCount++; Console.WriteLine("TapDB.onStop"); }

    public static void onResume() { ResumeCount++; Console.WriteLine("TapDB.onResume"); }
}
