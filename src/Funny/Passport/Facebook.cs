/*
 * Wraps the Facebook Unity SDK for Lua callers. Init starts or reuses the SDK, Login asks for read
 * permissions, and the token getters and GetFriends read the signed-in session. Results arrive
 * later through the SDK callbacks OnInitComplete, OnHideUnity, HandleResult and onFriendsCallBack.
 * Each turns its outcome into a string and passes it to whichever public FBCallback field matches.
 * Lua must assign the callback fields before calling Init or Login, because a field that is null
 * when the SDK answers is skipped. Output from the Log helper appears only when isShowLog is true.
 */
using Facebook.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Funny.Passport
{
    [SLua.CustomLuaClass]
    public class Facebook
    {
        /// <summary>
        /// Each callback takes one descriptive string. Any of them may be left null, and that
        /// outcome is then dropped.
        /// </summary>
        public FBCallback onLoginSuccess;
        public FBCallback onInitSuccess;
        public FBCallback onFriendsSuccess;
        public FBCallback onInitFail;
        public FBCallback onLoginFail;
        public FBCallback onCancell;

        /// <summary>
        /// Gates only the Log helper; onFriendsCallBack writes to Debug.Log directly and ignores
        /// this flag.
        /// </summary>
        public bool isShowLog;

        public delegate void FBCallback(String str);

        private void Log(String str)
        {
            if (isShowLog)
            {
                Debug.Log(str);
            }
        }

        public void Init()
        {
            Log("初始化 FB " + FB.AppId);
            // The first call goes through FB.Init and reports later via OnInitComplete. A repeat
            // call reports onInitSuccess synchronously, before Init returns, with the same message
            // format.
            if (!FB.IsInitialized)
            {
                // Initialize the Facebook SDK
                FB.Init(OnInitComplete, OnHideUnity, null);
            }
            else
            {
                // Already initialized, signal an app activation App Event
                FB.ActivateApp();
                String str = String.Format("初始化回调 IsLoggedIn='{0}' IsInitialized='{1}'", FB.IsLoggedIn, FB.IsInitialized);

                if (onInitSuccess != null)
                {
                    onInitSuccess(str);
                }
            }
        }

        public bool IsLoggedIn()
        {
            return FB.IsLoggedIn;
        }

        public void Login()
        {
            Log("FB 登录" + FB.AppId);
            List<String> permissions = new List<string>();
            permissions.Add("public_profile");
            permissions.Add("email");
            permissions.Add("user_friends");
            // The SDK delivers the outcome to HandleResult; nothing is returned here.
            FB.LogInWithReadPermissions(permissions, HandleResult);
        }

        public void LogOut()
        {
            FB.LogOut();
        }

        public String TokenJson()
        {
            // With no current token, as before login or after LogOut, each token getter returns an
            // empty value instead of reading the token.
            if (AccessToken.CurrentAccessToken != null)
            {
                return AccessToken.CurrentAccessToken.ToJson();
            }
            return String.Empty;
        }

        public String TokenString()
        {
            if (AccessToken.CurrentAccessToken != null)
            {
                return AccessToken.CurrentAccessToken.TokenString;
            }
            return String.Empty;
        }

        public long TokenExpirationTime()
        {
            if (AccessToken.CurrentAccessToken != null)
            {
                // The result is in seconds counted from 1970-01-01; an expiration of 1970-01-02
                // 00:00 gives 86400. With no token the result is 0.
                DateTime originalTime = new DateTime(1970, 1, 1);
                DateTime expirationTime = AccessToken.CurrentAccessToken.ExpirationTime;
                return (long)(expirationTime - originalTime).TotalSeconds;
            }
            return 0;
        }

        public String UserId()
        {
            if (AccessToken.CurrentAccessToken != null)
            {
                return AccessToken.CurrentAccessToken.UserId;
            }
            return String.Empty;
        }

        public void LogAppEvent()
        {

        }

        public void GetFriends(string userId)
        {
            // Without a token the request is not sent and no callback fires, so a caller waiting
            // on onFriendsSuccess hears nothing.
            if (AccessToken.CurrentAccessToken != null)
            {
                // Builds the Graph API path for the given id's friends; userId "me" gives
                // "/me/friends".
                String url = "/" + userId + "/friends";
                FB.API(url, HttpMethod.GET, onFriendsCallBack);
            }
        }

        /// <summary>
        /// The result is logged and, on success, handed to onFriendsSuccess.
        /// </summary>
        private void onFriendsCallBack(IGraphResult result)
        {
            // Null results and Graph errors are only logged; neither reaches a Lua callback.
            if (result == null)
            {
                Debug.Log("get friends fail");
                return;
            }
            if (result.Error != null)
            {
                Debug.Log(result.Error);
            }
            else
            {
                Debug.Log(result.ToString());
                if (onFriendsSuccess != null)
                {
                    // The whole result's ToString text is passed, not a parsed friend list.
                    onFriendsSuccess(result.ToString());
                }
            }
        }

        private void OnInitComplete()
        {
            String str = String.Format("初始化回调 IsLoggedIn='{0}' IsInitialized='{1}'", FB.IsLoggedIn, FB.IsInitialized);
            Log(str);
            // IsInitialized, not the fact that this callback ran, decides between onInitSuccess
            // and onInitFail.
            if (FB.IsInitialized)
            {
                // Signal an app activation App Event
                FB.ActivateApp();
                if (onInitSuccess != null)
                {
                    onInitSuccess(str);
                }
            }
            else
            {
                if (onInitFail != null)
                {
                    onInitFail(str);
                }
            }
        }

        private void OnHideUnity(bool isGameShown)
        {
            Log(String.Format("Success Response: OnHideUnity Called {0}\n", isGameShown));
            // Every hide or show notification from the SDK goes to onLoginFail, whatever
            // isGameShown is.
            if (onLoginFail != null)
            {
                onLoginFail("FB取消初始化");
            }
        }

        private void HandleResult(IResult result)
        {
            bool isSuccess = false;
            if (result == null)
            {
                Log("FB登录失败");
                if (onLoginFail != null)
                {
                    onLoginFail("Null Response");
                }
                return;
            }
            // Some platforms return the empty string instead of null.
            string message;
            // Checks run in this order: error, cancel, non-empty raw result, empty. An error wins
            // even if Cancelled is also set, and only a non-empty RawResult counts as success.
            if (!string.IsNullOrEmpty(result.Error))
            {
                message = "Error Response:\n" + result.Error;
            }
            else if (result.Cancelled)
            {
                // Cancellation goes to onCancell and returns early, so onLoginFail is not called
                // for it.
                message = "FB取消登录 Response:\n" + result.RawResult;
                Log(message);
                if (onCancell != null)
                {
                    onCancell(message);
                }
                return;
            }
            else if (!string.IsNullOrEmpty(result.RawResult))
            {
                message = "Success Response:\n" + result.RawResult;
                isSuccess = true;
            }
            else
            {
                message = "Empty Response\n";
            }

            Log(message);
            Log(result.ToString());
            if (isSuccess)
            {
                if (onLoginSuccess != null)
                {
                    // Success passes result.ToString() rather than RawResult; failures pass the
                    // composed message instead.
                    onLoginSuccess(result.ToString());
                }
            }
            else
            {
                if (onLoginFail != null)
                {
                    onLoginFail(message);
                }
            }
        }

    }
}
