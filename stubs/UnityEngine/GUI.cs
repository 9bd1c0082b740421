// Stand-in for Unity's immediate-mode GUI: nothing is drawn and no button is ever pressed; the text of
// the last label drawn is kept.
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
        public static void BeginArea(Rect screenRect, string text, GUIStyle style) { }
        public static void EndArea() { }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
        public static void EndScrollView() { }
        public static bool Button(string text, params GUILayoutOption[] options) { return false; }
        public static string LastLabel { get; private set; }

        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { LastLabel = text; }
        public static void Space(float pixels) { }
    }
}
