// Stands in for the Facebook SDK (Facebook.Unity): a sign-in stand-in that logs in one local user from FBSettings and answers /me.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;
    public enum HttpMethod { GET }

    public interface IResult
    {
        string Error { get; }
        string RawResult { get; }
        bool Cancelled { get; }
    }
    public interface ILoginResult : IResult { }
    public interface IAccessTokenRefreshResult : IResult { }
    public interface IGraphResult : IResult { }
    public interface IAppRequestResult : IResult { }
    public interface IShareResult : IResult { }
    public interface IPayResult : IResult { }

    class Result : ILoginResult, IAccessTokenRefreshResult, IGraphResult, IAppRequestResult, IShareResult, IPayResult
    {
        public string Error { get; set; }
        public string RawResult { get; set; }
        public bool Cancelled { get; set; }
    }

    // The local Facebook user. Defaults from FB_USER_ID, FB_USER_NAME, FB_USER_EMAIL, FB_FRIENDS ("id:name,id:name").
    public static class FBSettings
    {
        public static string UserId = Env("FB_USER_ID", "100001");
        public static string Name = Env("FB_USER_NAME", "Alex");
        public static string Email = Env("FB_USER_EMAIL", "alex@example.com");
        public static List<(string Id, string Name)> Friends = new List<(string Id, string Name)>();
        // Cancel: the login comes back cancelled; Fail: it comes back with an Error.
        public static bool Cancel, Fail;

        static FBSettings()
        {
            foreach (string pair in Env("FB_FRIENDS", "").Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] f = pair.Split(':', 2);
                Friends.Add((f[0], f.Length > 1 ? f[1] : f[0]));
            }
        }

        static string Env(string name, string value) { return Environment.GetEnvironmentVariable(name) ?? value; }
    }

    public static class FB
    {
        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn { get; private set; }

        // Engine.Clear starts a new program, not yet signed in.
        static FB() { Engine.Cleared += () => IsInitialized = IsLoggedIn = false; }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null)
        {
            IsInitialized = true;
            Engine.Post(() => onInitComplete());
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            // The permissions are ignored and no dialog is shown: the result comes from FBSettings
            // alone, unlike the Facebook SDK, which asks the user for the listed permissions.
            Engine.Post(() => callback(LogIn()));
        }

        static Result LogIn()
        {
            Result r = new Result { Cancelled = FBSettings.Cancel && !FBSettings.Fail, Error = FBSettings.Fail ? "Login failed" : null };
            IsLoggedIn = !r.Cancelled && r.Error == null;
            r.RawResult = IsLoggedIn ? Text(new Dictionary<string, object> { ["user_id"] = FBSettings.UserId, ["access_token"] = "token-" + FBSettings.UserId })
                : r.Cancelled ? Text(new Dictionary<string, object> { ["cancelled"] = true }) : Text(new Dictionary<string, object> { ["error"] = r.Error });
            return r;
        }

        // Answers /me from FBSettings, with the friend list when the fields ask for it.
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, IDictionary<string, string> formData)
        {
            // The query and method are ignored, so every call answers as /me with id, first_name,
            // name and email, unlike the SDK, which sends the query to the Graph API.
            Dictionary<string, object> me = new Dictionary<string, object>
            {
                ["id"] = FBSettings.UserId, ["first_name"] = FBSettings.Name, ["name"] = FBSettings.Name
            };
            // A user who declined the email permission has no email field.
            if (FBSettings.Email != null) me["email"] = FBSettings.Email;
            if (formData != null && formData.TryGetValue("fields", out string fields) && fields.Contains("friends"))
            {
                List<object> data = FBSettings.Friends.ConvertAll(f => (object)new Dictionary<string, object> { ["id"] = f.Id, ["first_name"] = f.Name, ["name"] = f.Name });
                me["friends"] = new Dictionary<string, object> { ["data"] = data };
            }
            Result r = new Result { RawResult = Text(me) };
            Engine.Post(() => callback(r));
        }

        public static void AppRequest(string message, IEnumerable<string> to, IEnumerable<object> filters, IEnumerable<string> excludeIds,
            int? maxRecipients, string data, string title, FacebookDelegate<IAppRequestResult> callback)
        {
            // No request dialog opens and every argument is ignored: each call gets the same fixed
            // answer, unlike the SDK.
            Result r = new Result { RawResult = "{\"request\":\"1\"}" };
            Engine.Post(() => callback(r));
        }

        public static void FeedShare(string toId, Uri link, string linkName, string linkCaption, string linkDescription, Uri picture,
            string mediaSource, FacebookDelegate<IShareResult> callback)
        {
            // No share dialog opens and the arguments are ignored, unlike the SDK.
            Result r = new Result { RawResult = "{\"postId\":\"1\"}" };
            Engine.Post(() => callback(r));
        }

        static string Text(object value) { return JsonSerializer.Serialize(value); }

        public static class Canvas
        {
            // Nothing is paid here: the payment comes back declined.
            public static void Pay(string product, string action, int quantity, int? quantityMin, int? quantityMax, string requestId,
                string pricepointId, string testCurrency, FacebookDelegate<IPayResult> callback)
            {
                Result r = new Result { Error = "Payment declined", RawResult = "{\"error_code\":1383010,\"error_message\":\"Payment declined\"}" };
                Engine.Post(() => callback(r));
            }
        }

        public static class Mobile
        {
            // The local user's token is still good: the refresh logs in again.
            public static void RefreshCurrentAccessToken(FacebookDelegate<IAccessTokenRefreshResult> callback)
            {
                Engine.Post(() => callback(LogIn()));
            }
        }
    }
}
