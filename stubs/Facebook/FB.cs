// Stand-in for Facebook.Unity (the Facebook SDK: sign-in, Graph API, app events). Nothing goes to Facebook:
// init succeeds; login answers cancelled unless a test's own call FB.SignInForTest signed a user in;
// the friends query answers that user's friends; app events are recorded in FB.AppEvents and logged.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    /// <summary>
    /// Only GET exists in this stub, while the SDK's HttpMethod also has POST and DELETE.
    /// </summary>
    public enum HttpMethod { GET }

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
        string RawResult { get; }
    }
    public interface ILoginResult : IResult { }
    public interface IGraphResult : IResult { }

    class Result : ILoginResult, IGraphResult
    {
        public string Error { get; set; }
        public bool Cancelled { get; set; }
        public string RawResult { get; set; }
        public override string ToString() { return RawResult ?? Error ?? ""; }
    }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; internal set; }

        public string UserId { get; private set; }
        public string TokenString { get; private set; }
        public DateTime ExpirationTime { get; private set; }

        internal AccessToken(string userId, string tokenString, DateTime expirationTime)
        {
            UserId = userId; TokenString = tokenString; ExpirationTime = expirationTime;
        }

        public string ToJson()
        {
            DateTime utc = ExpirationTime.Kind == DateTimeKind.Local ? ExpirationTime.ToUniversalTime() : ExpirationTime;
            long seconds = (long)(utc - new DateTime(1970, 1, 1)).TotalSeconds;
            return "{\"user_id\":" + FB.Quote(UserId) + ",\"access_token\":" + FB.Quote(TokenString)
                + ",\"expiration_timestamp\":" + seconds.ToString(CultureInfo.InvariantCulture) + "}";
        }
    }

    public static class FB
    {
        static readonly List<string> friends = new List<string>();

        public static string AppId { get; set; } = "";
        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }
        // "ActivateApp", "name" or "name=value", in call order.
        public static readonly List<string> AppEvents = new List<string>();

        // Test hook: signs a user in (as if they accepted the Facebook dialog) with these friends' ids.
        public static void SignInForTest(string userId, string tokenString, DateTime expirationTime, params string[] friendIds)
        {
            AccessToken.CurrentAccessToken = new AccessToken(userId, tokenString, expirationTime);
            friends.Clear();
            friends.AddRange(friendIds);
        }

        // Test hook: back to the state before any call.
        public static void ResetForTest()
        {
            IsInitialized = false;
            LogOut();
            AppEvents.Clear();
        }

        /// <summary>
        /// This sets IsInitialized and calls onInitComplete before returning. It ignores
        /// onHideUnity and authResponse and, unlike the SDK, never contacts Facebook.
        /// </summary>
        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            IsInitialized = true;
            Debug.Log("FB.Init done (stand-in)");
            if (onInitComplete != null) onInitComplete();
        }

        /// <summary>
        /// Unlike the SDK, this ignores permissions and opens no login dialog. The result comes
        /// from the SignInForTest state and reaches callback before the method returns.
        /// </summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            Result r = new Result();
            if (!IsInitialized) r.Error = "FB.Init has not been called";
            else if (!IsLoggedIn) { r.Cancelled = true; r.RawResult = "{\"cancelled\":true}"; }
            else r.RawResult = AccessToken.CurrentAccessToken.ToJson();
            if (callback != null) callback(r);
        }

        public static void LogOut()
        {
            AccessToken.CurrentAccessToken = null;
            friends.Clear();
        }

        // Answers "/{id}/friends" for the signed-in user (id or "me").
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
        {
            // This ignores method and answers only a friends query, whereas the SDK sends any
            // Graph query to Facebook.
            Result r = new Result();
            string[] parts = (query ?? "").Trim('/').Split('/');
            AccessToken token = AccessToken.CurrentAccessToken;
            if (token == null) r.Error = "not signed in";
            else if (parts.Length != 2 || parts[1] != "friends") r.Error = "unsupported query " + query;
            else if (parts[0] != token.UserId && parts[0] != "me") r.Error = "unknown user " + parts[0];
            else
            {
                StringBuilder sb = new StringBuilder("{\"data\":[");
                for (int i = 0; i < friends.Count; i++)
                    sb.Append(i > 0 ? "," : "").Append("{\"id\":").Append(Quote(friends[i])).Append('}');
                r.RawResult = sb.Append("],\"summary\":{\"total_count\":").Append(friends.Count).Append("}}").ToString();
            }
            if (callback != null) callback(r);
        }

        public static void ActivateApp() { Record("ActivateApp"); }

        /// <summary>
        /// The SDK's LogAppEvent also accepts a parameters dictionary, while this one only records
        /// the event locally.
        /// </summary>
        public static void LogAppEvent(string logEvent, float? valueToSum = null)
        {
            Record(valueToSum == null ? logEvent : logEvent + "=" + valueToSum.Value.ToString(CultureInfo.InvariantCulture));
        }

        static void Record(string e)
        {
            AppEvents.Add(e);
            Debug.Log("FB app event: " + e);
        }

        internal static string Quote(string s)
        {
            StringBuilder sb = new StringBuilder("\"");
            foreach (char c in s ?? "")
            {
                if (c == '"' || c == '\\') sb.Append('\\').Append(c);
                else if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
                else sb.Append(c);
            }
            return sb.Append('"').ToString();
        }
    }
}
