// Stand-in for the Facebook SDK for Unity: the login signs in the player of the settings (GAME_FACEBOOK_ID,
// GAME_FACEBOOK_NAME; none while the id is empty, StandIn/Settings.cs) and FB.API answers "/me" with that
// player's id and name; FB.Canvas.Pay is billing and answers every payment unpaid; the SDK example's ConsoleBase
// and MenuBase, which its payment screen builds on, draw with the IMGUI stand-in and keep the last response shown.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;

namespace Facebook.Unity
{
    public interface IResult
    {
        string Error { get; }
        string RawResult { get; }
        IDictionary<string, object> ResultDictionary { get; }
    }

    public interface IPayResult : IResult { }

    public interface ILoginResult : IResult { }

    public interface IGraphResult : IResult { }

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public delegate void InitDelegate();

    public enum HttpMethod { GET }

    public sealed class FB : ScriptableObject
    {
        static bool loggedIn;

        internal static void Reset() { loggedIn = false; }

        public static bool IsLoggedIn { get { return loggedIn; } }

        public static void Init(InitDelegate onInitComplete = null) { onInitComplete?.Invoke(); }

        /// <summary>The phone's Facebook account, if the settings name one, is signed in.</summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            loggedIn = Settings.FacebookId != "";
            if (loggedIn) Debug.Log("Facebook: signed in " + Settings.FacebookName + " (" + Settings.FacebookId + ")");
            callback?.Invoke(new Result { Error = loggedIn ? null : "Not signed in to Facebook" });
        }

        /// <summary>The Graph API: "/me" answers the signed-in player's id and name.</summary>
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null)
        {
            Result result = new Result();
            if (loggedIn && query.Split('?')[0] == "/me")
                result.ResultDictionary = new Dictionary<string, object> { { "id", Settings.FacebookId }, { "name", Settings.FacebookName } };
            else result.Error = "Cannot answer " + query;
            callback?.Invoke(result);
        }

        public sealed class Canvas
        {
            public static void Pay(string product, string action, int quantity, int? quantityMin, int? quantityMax,
                string requestId, string pricepointId, string testCurrency, FacebookDelegate<IPayResult> callback)
            {
                callback?.Invoke(new Result { Error = "Not paid: " + quantity + " x " + product, RawResult = "" });
            }
        }

        class Result : IPayResult, ILoginResult, IGraphResult
        {
            public string Error { get; set; }
            public string RawResult { get; set; }
            public IDictionary<string, object> ResultDictionary { get; set; }
        }
    }
}

namespace Facebook.Unity.Example
{
    public class ConsoleBase : MonoBehaviour
    {
        /// <summary>The response shown on the screen.</summary>
        public string LastResponse { get; protected set; } = "";

        protected bool Button(string label) { return GUILayout.Button(label); }

        protected void LabelAndTextField(string label, ref string text)
        {
            GUILayout.Label(label, GUI.skin.box);
            text = GUILayout.TextField(text);
        }
    }

    public abstract class MenuBase : ConsoleBase
    {
        protected abstract void GetGui();

        protected void HandleResult(IResult result)
        {
            LastResponse = string.IsNullOrEmpty(result.Error) ? result.RawResult : "Error: " + result.Error;
        }

        void OnGUI()
        {
            GetGui();
            GUILayout.Label(LastResponse, GUI.skin.box);
        }
    }
}
