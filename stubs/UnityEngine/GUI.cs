// Stand-in for Unity's immediate-mode GUI: nothing is drawn; a button is pressed, and text typed into a
// field, only when the host or a test says so for the next frame; the labels drawn in the last frame are kept.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyle
    {
        public GUIStyle() { }
        public GUIStyle(GUIStyle other) { }
        public float CalcHeight(GUIContent content, float width) { return 20f; }
    }

    public class GUIContent
    {
        public GUIContent(string text) { this.text = text; }
        public string text;
    }

    public class GUISkin : ScriptableObject
    {
        public GUIStyle box { get; set; } = new GUIStyle();
        public GUIStyle GetStyle(string styleName) { return new GUIStyle(); }
    }

    public sealed class GUILayoutOption { }

    public static class GUI
    {
        public static GUISkin skin { get; set; } = new GUISkin();
    }

    public static class GUILayout
    {
        static readonly HashSet<string> pressed = new HashSet<string>();
        static string typed;

        /// <summary>The button with this text is pressed in the next frame.</summary>
        public static void Press(string text) { pressed.Add(text); }

        /// <summary>The text is typed into the next text field drawn in the next frame.</summary>
        public static void Type(string text) { typed = text; }

        static List<string> drawing = new List<string>();

        /// <summary>The texts of the labels drawn in the last frame.</summary>
        public static List<string> Labels { get; private set; } = new List<string>();

        internal static void EndFrame() { pressed.Clear(); typed = null; Labels = drawing; drawing = new List<string>(); }

        public static void BeginArea(Rect screenRect, string text, GUIStyle style) { }
        public static void EndArea() { }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
        public static void EndScrollView() { }
        public static bool Button(string text, params GUILayoutOption[] options) { return pressed.Contains(text); }
        public static string TextField(string text, params GUILayoutOption[] options) { string t = typed ?? text; typed = null; return t; }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { drawing.Add(text); }
        public static void Space(float pixels) { }
    }
}
