// Stand-in for the Facebook SDK for Unity: FB.Canvas.Pay is billing and answers every payment unpaid;
// the SDK example's ConsoleBase and MenuBase, which its payment screen builds on, draw with the IMGUI
// stand-in and keep the last response shown.
using UnityEngine;

namespace Facebook.Unity
{
    public interface IResult
    {
        string Error { get; }
        string RawResult { get; }
    }

    public interface IPayResult : IResult { }

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public sealed class FB : ScriptableObject
    {
        public sealed class Canvas
        {
            public static void Pay(string product, string action, int quantity, int? quantityMin, int? quantityMax,
                string requestId, string pricepointId, string testCurrency, FacebookDelegate<IPayResult> callback)
            {
                callback?.Invoke(new PayResult { Error = "Not paid: " + quantity + " x " + product, RawResult = "" });
            }
        }

        class PayResult : IPayResult
        {
            public string Error { get; set; }
            public string RawResult { get; set; }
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
