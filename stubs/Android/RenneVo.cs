// Stand-in for the game's Java classes under com.renneVo (the Android side), reached through
// UnityEngine.AndroidJavaClass.CallStatic: the activity's time zone, the store link and the notifications.
// Nothing is shown: notifications are kept in a list and the market request is recorded and printed.
using System;
using System.Collections.Generic;

namespace com.renneVo
{
    public class RenneVoActivity
    {
        // The machine's IANA zone id, e.g. "Asia/Shanghai".
        public static string GetTimeZone() { return TimeZoneInfo.Local.Id; }
    }

    public class RenneVoHelper
    {
        public static int MarketRequests;

        public static void openMarket()
        {
            MarketRequests++;
            Console.WriteLine("RenneVoHelper.openMarket: the store page would open here (stand-in)");
        }
    }

    public class SFNotificationManager
    {
        public class Notification
        {
            public int Id, Sound, Vibrate, Lights, Color;
            public long DelayMs;
            public string Title, Message, Message2, BigIcon, SmallIcon, BundleIdentifier;
        }

        public static readonly List<Notification> Scheduled = new List<Notification>();

        // A new notification with an id already scheduled replaces it.
        public static void SetNotification(int id, long delayMs, string title, string message, string message2,
            int sound, int vibrate, int lights, string bigIcon, string smallIcon, int color, string bundleIdentifier)
        {
            CancelNotification(id);
            Scheduled.Add(new Notification
            {
                Id = id, DelayMs = delayMs, Title = title, Message = message, Message2 = message2, Sound = sound,
                Vibrate = vibrate, Lights = lights, BigIcon = bigIcon, SmallIcon = smallIcon, Color = color,
                BundleIdentifier = bundleIdentifier
            });
            Console.WriteLine("SFNotificationManager: notification " + id + " in " + delayMs + " ms: " + title);
        }

        public static void CancelNotification(int id) { Scheduled.RemoveAll(n => n.Id == id); }

        public static void CancelAll() { Scheduled.Clear(); }
    }
}
