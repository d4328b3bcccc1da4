/*
 * Static Lua helpers for Facebook app events. Init starts the SDK if needed and signals app
 * activation. LogAppEvent sends a named event only once the SDK is initialized and otherwise drops
 * it with a log line.
 */
using Facebook.Unity;
using UnityEngine;

namespace Funny.Passport
{
    [SLua.CustomLuaClass]
    public class FacebookLogEvent
    {
        public static void Init()
        {
            if (FB.IsInitialized)
            {
                FB.ActivateApp();
            }
            else
            {
                FB.Init(delegate()
                {
                    Debug.Log("B.ActivateApp ");
                    // Signal an app activation App Event
                    FB.ActivateApp();
                });
            }
        }

        public static void LogAppEvent(string logEvent, float valueToSum)
        {
            Debug.Log("logEvent_" + valueToSum);
            if (FB.IsInitialized)
            {
                // A valueToSum of exactly zero is sent as a plain event with no value attached.
                if (valueToSum == 0)
                {
                    FB.LogAppEvent(logEvent);
                }
                else
                {
                    FB.LogAppEvent(logEvent, valueToSum);
                }
            }
            else
            {
                Debug.Log("not IsInitialized");
            }
        }
    }
}
