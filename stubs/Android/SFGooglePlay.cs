// Stand-in for the Java store bridge com.renneVo.googlePlay (Google Play billing). No store app is installed here:
// every call is recorded in SFGooglePlay.Calls and answered plainly; results go to the listener's
// ResultsCallback as JSON {"method","result","productId","message"}. A purchase is unpaid unless a test's own
// call SFGooglePlay.SetPaidForTest(productId) made it paid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.renneVo.googlePlay
{
    // The Java interface the game's proxy implements.
    public interface GooglePayListener
    {
        void ResultsCallback(string message);
        void ErrorCallback(string message);
    }

    public class SFGooglePlay
    {
        static readonly HashSet<string> paid = new HashSet<string>();

        public static AndroidJavaProxy Listener;
        public static string PublicKey;
        public static bool LogEnabled;
        public static readonly List<string> Calls = new List<string>();

        // Test hook: the next Buy of productId is paid (until consumed).
        public static void SetPaidForTest(string productId) { paid.Add(productId); }

        public static void Init(string punKey, AndroidJavaProxy listener)
        {
            Record("Init");
            PublicKey = punKey;
            Listener = listener;
            Report("Init", "done", null, "no store app installed");
        }

        public static void Start()
        {
            Record("Start");
            Report("Start", "fail", null, "no store app installed");
        }

        public static bool isStart() { Record("isStart"); return false; }

        public static string GetProductData(string productId) { Record("GetProductData", productId); return ""; }

        public static void QueryByProductIdList(string productIdList)
        {
            Record("QueryByProductIdList", productIdList);
            Report("QueryByProductIdList", "fail", productIdList, "no store app installed");
        }

        public static void Buy(string productId, string developerPayload)
        {
            Record("Buy", productId, developerPayload);
            if (paid.Contains(productId)) Report("Buy", "paid", productId, "purchased");
            else Report("Buy", "unpaid", productId, "not purchased");
        }

        public static void Consumption(string itemType, string productId)
        {
            Record("Consumption", itemType, productId);
            if (paid.Remove(productId)) Report("Consumption", "consumed", productId, itemType);
            else Report("Consumption", "fail", productId, "not owned");
        }

        public static void EnableLog(string value) { Record("EnableLog", value); LogEnabled = value == "true"; }

        public static bool IsHaveGooglePlay(string packageName) { Record("IsHaveGooglePlay", packageName); return false; }

        public static void InstallationGooglePay(string packageName) { Record("InstallationGooglePay", packageName); }

        static void Record(string method, params string[] args)
        {
            string call = method + "(" + string.Join(", ", args) + ")";
            Calls.Add(call);
            Console.WriteLine("SFGooglePlay." + call);
        }

        static void Report(string method, string result, string productId, string message)
        {
            string json = "{\"method\":" + Quote(method) + ",\"result\":" + Quote(result)
                + (productId == null ? "" : ",\"productId\":" + Quote(productId)) + ",\"message\":" + Quote(message) + "}";
            if (Listener != null) Listener.Invoke("ResultsCallback", new object[] { json });
        }

        static string Quote(string s) { return "\"" + (s ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"") + "\""; }
    }
}
