// Stand-in for Unity's Time, PlayerPrefs, Application, Debug, Screen, SceneManager, yield
// instructions and the script attributes. Time follows the stand-in's frame loop; PlayerPrefs live
// in memory; the log prints to standard output.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f;

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }

        public static float timeScale
        {
            get { return scale; }
            set { scale = Math.Max(0f, value); }
        }

        internal static void Advance(float seconds)
        {
            deltaTime = seconds * scale;
            time += deltaTime;
        }

        internal static void Reset() { scale = 1f; time = 0; deltaTime = 0; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Prefs are kept in memory only, so nothing is saved between runs, unlike Unity's
        /// PlayerPrefs.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value ?? ""; }
        public static void DeleteAll() { values.Clear(); }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

    public static class Debug
    {
        static void Write(object message, LogType type, string trace = "")
        {
            string text = message == null ? "Null" : message.ToString();
            // Messages go to standard output, with the log type in front of anything but a plain
            // Log, rather than to Unity's log.
            Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
            Application.Logged(text, trace, type);
        }

        public static void Log(object message) { Write(message, LogType.Log); }
        public static void LogWarning(object message) { Write(message, LogType.Warning); }
        public static void LogError(object message) { Write(message, LogType.Error); }

        public static void LogException(Exception exception)
        {
            // This is not in Unity: every exception passed here is also collected in
            // Engine.Exceptions.
            Engine.Exceptions.Add(exception);
            string trace = exception.StackTrace ?? "";
            Write(exception.GetType().Name + ": " + exception.Message + " " + trace.Split('\n')[0].Trim(), LogType.Exception, trace);
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        /// <summary>The one log handler: registering another replaces it, null clears it.</summary>
        static LogCallback logCallback;

        /// <summary>Every URL that OpenURL was asked to open.</summary>
        public static readonly List<string> OpenedUrls = new List<string>();

        /// <summary>
        /// These are fixed answers: never the editor, always playing and always Android.
        /// </summary>
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static bool runInBackground { get; set; }
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        /// <summary>
        /// Reachability follows Settings.Offline rather than the device's network.
        /// </summary>
        public static NetworkReachability internetReachability { get { return Settings.Offline ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static string identifier { get { return "com.example.freekick"; } }
        public static string loadedLevelName { get { return Engine.ActiveScene; } }

        public static string persistentDataPath
        {
            // The folder comes from Settings and is created on each read, instead of Unity's own
            // per-app path.
            get { Directory.CreateDirectory(Settings.PersistentDataPath); return Settings.PersistentDataPath; }
        }

        public static void LoadLevel(string name) { Engine.RequestLoad(Engine.SceneIndex(name), name); }

        public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestLoad(Engine.SceneIndex(name), name); }

        /// <summary>
        /// The URL is printed and recorded but never opened.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); OpenedUrls.Add(url); }

        public static void Quit() { Console.WriteLine("Application.Quit"); Engine.QuitRequested = true; }

        public static void RegisterLogCallback(LogCallback handler) { logCallback = handler; }

        internal static void Logged(string condition, string trace, LogType type)
        {
            logCallback?.Invoke(condition, trace, type);
        }

        internal static void Reset() { logCallback = null; OpenedUrls.Clear(); }
    }

    public static class Screen
    {
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour Owner;
        internal readonly Stack<System.Collections.IEnumerator> Stack = new Stack<System.Collections.IEnumerator>();
        internal object Waiting;
        internal float Until;
        internal bool Done;

        internal Coroutine(MonoBehaviour owner, System.Collections.IEnumerator routine) { Owner = owner; Stack.Push(routine); }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; private set; }
        /// <summary>
        /// Progress here is only 0 or 1, while Unity's rises during the load.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
        internal void Complete() { isDone = true; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    public class PropertyAttribute : Attribute { }

    /// <summary>
    /// The arguments are ignored, while Unity's attribute keeps them as its min and max.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TextAreaAttribute : PropertyAttribute { public TextAreaAttribute(int minLines, int maxLines) { } }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { Engine.RequestLoad(sceneBuildIndex, null); }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return Engine.RequestLoad(Engine.SceneIndex(sceneName), sceneName); }

        public static Scene GetActiveScene() { return new Scene { name = Engine.ActiveScene }; }
    }
}
