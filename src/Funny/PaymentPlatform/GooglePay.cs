/*
 * Bridges Lua to a Java Google Play billing plugin. Init builds one shared instance, which is also
 * an AndroidJavaProxy for the Java listener, and hands it to the plugin. The plugin reports
 * results by calling ResultsCallback, which only queues the text under a lock. Lua then calls
 * update regularly to drain that queue on its own thread and pass each message to onResultsHandle.
 * The other methods are thin static calls into the Java class, each creating a fresh
 * AndroidJavaClass.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Funny.PaymentPlatform
{
    [SLua.CustomLuaClass]
    public class GooglePay : AndroidJavaProxy
    {
        /// <summary>
        /// Filled by ResultsCallback and emptied by update. Every access holds its lock, because
        /// calls from the Java side need not arrive on the thread that runs update.
        /// </summary>
        private List<string> messageList;
        static GooglePay pay = null;

        //结果回调
        public delegate void ResultsHandle(string message);
        public ResultsHandle onResultsHandle;

        /// <summary>
        /// The proxy implements the named Java listener interface, so Java calls to it land on
        /// same-named C# methods such as ResultsCallback.
        /// </summary>
        internal GooglePay() : base(new AndroidJavaClass("com.renneVo.googlePlay.GooglePayListener"))
        {
            Debug.Log("GooglePay");
        }

        public void ResultsCallback(string message)
        {
            Debug.Log("ResultsCallback " + message);
            lock (messageList)
            {
                messageList.Add(message);
            }
        }

        public void ErrorCallback(string message)
        {
        }

        public static GooglePay Init(string punKey)
        {
            // Only the first call builds the instance; later calls return it unchanged and ignore
            // punKey. messageList is set before InitGooglePlay, so a callback arriving during init
            // finds a list to lock.
            if (pay == null)
            {
                pay = new GooglePay();
                pay.messageList = new List<string>();
                pay.InitGooglePlay(punKey);
            }
            return pay;
        }

        public void update()
        {
            // Messages are copied out and the list cleared under the lock, then handled outside
            // it, so a handler can trigger new callbacks without blocking. With no handler set,
            // the drained messages are discarded.
            List<string> list = new List<string>();
            lock (messageList)
            {
                list.AddRange(messageList);
                messageList.Clear();
            }

            foreach (string s in list)
            {
                if (onResultsHandle != null)
                {
                    onResultsHandle(s);
                }
            }
        }

        public void InitGooglePlay(string punKey)
        {
            Messgae("InitGooglePlay");
            AndroidJavaClass jc = new AndroidJavaClass("com.renneVo.googlePlay.SFGooglePlay");
            // Passes the static instance rather than this, so this method relies on being called
            // from Init after pay is assigned.
            jc.CallStatic("Init", new object[] { punKey, pay });
        }

        public void StartPay()
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.renneVo.googlePlay.SFGooglePlay");
            jc.CallStatic("Start");
        }

        public string GetProductData(string productId)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.renneVo.googlePlay.SFGooglePlay");
            string value = jc.CallStatic<string>("GetProductData", productId);
            return value;
        }

        public void QueryByProductIdList(string productIdList)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.renneVo.googlePlay.SFGooglePlay");
            jc.CallStatic("QueryByProductIdList", new object[] { productIdList });
        }

        public void Buy(string productId, string developerPayload)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.renneVo.googlePlay.SFGooglePlay");
            jc.CallStatic("Buy", new object[] { productId, developerPayload });
        }

        public void Consumption(string mItemType, string productId)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.renneVo.googlePlay.SFGooglePlay");
            jc.CallStatic("Consumption", new object[] { mItemType, productId});
        }

        public bool isStart()
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.renneVo.googlePlay.SFGooglePlay");
            return jc.CallStatic<bool>("isStart");
        }

        public void EnableLog(bool value)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.renneVo.googlePlay.SFGooglePlay");

            if (value)
            {
                // The flag crosses to Java as the string "true" or "false", not as a boolean.
                jc.CallStatic("EnableLog", "true");
            }
            else
            {
                jc.CallStatic("EnableLog", "false");
            }
        }

        public bool IsHaveGooglePlay(string packageName)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.renneVo.googlePlay.SFGooglePlay");
            return jc.CallStatic<bool>("IsHaveGooglePlay", packageName);
        }

        public void InstallationGooglePay(string packageName)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.renneVo.googlePlay.SFGooglePlay");
            jc.CallStatic("InstallationGooglePay", packageName);
        }

        private void Messgae(string message)
        {
            Debug.Log(message);
        }
    }
}
