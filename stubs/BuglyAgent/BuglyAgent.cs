// Stand-in for BuglyAgent (Bugly crash reporting): keeps the settings it is given and logs them;
// with the exception handler on, unhandled exceptions are reported to the log. Nothing is uploaded.
using System;

public static class BuglyAgent
{
    public static string AppId, Channel, Version, User;
    public static long Delay;
    public static bool AutoQuitApplication, ExceptionHandlerEnabled;

    public static void InitWithAppId(string appId)
    {
        AppId = appId;
        Console.WriteLine("BuglyAgent.InitWithAppId " + appId);
    }

    public static void ConfigDefault(string channel, string version, string user, long delay)
    {
        Channel = channel; Version = version; User = user; Delay = delay;
        Console.WriteLine("BuglyAgent.ConfigDefault channel=" + channel + " version=" + version + " user=" + user + " delay=" + delay);
    }

    public static void ConfigAutoQuitApplication(bool enable)
    {
        AutoQuitApplication = enable;
        Console.WriteLine("BuglyAgent.ConfigAutoQuitApplication " + enable);
    }

    public static void EnableExceptionHandler()
    {
        if (!ExceptionHandlerEnabled)
            AppDomain.CurrentDomain.UnhandledException += (s, e) => Console.WriteLine("BuglyAgent: unhandled exception: " + e.ExceptionObject);
        ExceptionHandlerEnabled = true;
        Console.WriteLine("BuglyAgent.EnableExceptionHandler");
    }
}
