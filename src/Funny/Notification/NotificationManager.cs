/*
 * Schedules and cancels local notifications on Android by calling static methods of a Java class
 * through AndroidJavaClass; each call creates and disposes its own class reference. The caller
 * keeps the returned id to cancel one notification later.
 */
using System;
using UnityEngine;

namespace Funny.Notification
{
    public class NotificationManager
    {
        public NotificationManager()
        {

        }

        static string fullClassName = "com.renneVo.SFNotificationManager";

        public static int SendNotification(long delay, string title, string message, Color32 bgColor, bool sound = true, bool vibrate = true, bool lights = true, string bigIcon = "")
        {
            // Draws a new non-negative random id, which is returned so the caller can cancel this
            // notification.
            int id = new System.Random().Next();

            return SendNotification(id, delay, title, message, bgColor, sound, vibrate, lights, bigIcon);
        }

        public static int SendNotification(int id, long delayMs, string title, string message, Color32 bgColor, bool sound = true, bool vibrate = true, bool lights = true, string bigIcon = "")
        {
            using (AndroidJavaClass njc = new AndroidJavaClass(fullClassName))
            {
                if (null != njc)
                {
                    // The flags are sent as 1 or 0, and the colour is packed as r*65536+g*256+b:
                    // r=255, g=128, b=0 gives 16711680+32768+0 = 16744448, which is 0xFF8000.
                    njc.CallStatic("SetNotification", new object[]
                    {
                        id, delayMs, title, message, message, sound  ? 1 : 0, vibrate? 1 : 0, lights ? 1 : 0, 
                        bigIcon, "notify_icon_small", bgColor.r * 65536 + bgColor.g * 256 + bgColor.b, Application.bundleIdentifier
                    });
                }
            }
            return id;
        }

        public static void CancelNotification(int id)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass(fullClassName))
            {
                if (null != jc)
                {
                    jc.CallStatic("CancelNotification", id);
                }
            }
        }

        public static void CancelAll()
        {
            using (AndroidJavaClass jc = new AndroidJavaClass(fullClassName))
            {
                if (null != jc)
                {
                    jc.CallStatic("CancelAll");
                }
            }
        }
    }
}
