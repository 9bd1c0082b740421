// Stand-in for Unity's Input: the mouse position, buttons, touches and keys that the host or a test
// sets for the next frames.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Escape = 27, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Home = 278, Menu = 319 }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly HashSet<int> buttonsDown = new HashSet<int>(), buttonsUp = new HashSet<int>();
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly List<Touch> touches = new List<Touch>();

        public static Vector3 mousePosition { get; set; }
        public static int touchCount { get { return touches.Count; } }

        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button); }
        public static bool GetMouseButtonUp(int button) { return buttonsUp.Contains(button); }
        public static bool GetKey(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        // A key's name: a character names the key of its code ("1" is Alpha1), other keys their KeyCode name in lower case.
        public static bool GetKeyDown(string name) { return keysDown.Contains(name.Length == 1 ? (KeyCode)name[0] : (KeyCode)System.Enum.Parse(typeof(KeyCode), name, true)); }

        /// <summary>The mouse button goes down (true) or up (false) at the position, for the next frame.</summary>
        public static void SetMouseButton(int button, bool down, Vector3 position)
        {
            mousePosition = position;
            (down ? buttonsDown : buttonsUp).Add(button);
        }

        /// <summary>The key is pressed in the next frame.</summary>
        public static void PressKey(KeyCode key) { keysDown.Add(key); }

        /// <summary>The touches of the next frame.</summary>
        public static void SetTouches(params Touch[] current) { touches.Clear(); touches.AddRange(current); }

        internal static void EndFrame() { buttonsDown.Clear(); buttonsUp.Clear(); keysDown.Clear(); touches.Clear(); GUILayout.EndFrame(); }

        internal static void Reset() { EndFrame(); mousePosition = Vector3.zero; }
    }
}
