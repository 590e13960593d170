// Stand-in for the Unity engine: Input (keys set one frame at a time by the player program or tests) and KeyCode.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Return = 13,
        Escape = 27,
        KeypadEnter = 271,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        B = 98, E = 101, I = 105, J = 106, M = 109, Q = 113, X = 120, Z = 122,
    }

    public class Input
    {
        static HashSet<KeyCode> s_queued = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_down = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_held = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_up = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_released = new HashSet<KeyCode>();
        static string s_typed = string.Empty;
        static string s_inputString = string.Empty;

        /// <summary>Stand-in only: the key reads as down (GetKeyDown, GetKey) during the next Step, and up (GetKeyUp) during the Step after.</summary>
        public static void PressKey(KeyCode key) => s_queued.Add(key);

        /// <summary>Stand-in only: the characters read as typed (inputString) during the next Step.</summary>
        public static void TypeText(string text) => s_typed += text;

        internal static void BeginFrame()
        {
            s_up = s_released;
            s_released = new HashSet<KeyCode>();
            s_down = s_queued;
            s_held = new HashSet<KeyCode>(s_queued);
            s_queued = new HashSet<KeyCode>();
            s_inputString = s_typed;
            s_typed = string.Empty;
        }

        internal static void EndFrame()
        {
            s_released = new HashSet<KeyCode>(s_down);
            s_down.Clear();
            s_held.Clear();
            s_up.Clear();
            s_inputString = string.Empty;
        }

        internal static void Reset()
        {
            s_queued.Clear(); s_down.Clear(); s_held.Clear(); s_up.Clear(); s_released.Clear();
            s_typed = s_inputString = string.Empty;
        }

        public static bool GetKeyDown(KeyCode key) => s_down.Contains(key);
        public static bool GetKey(KeyCode key) => s_held.Contains(key);
        public static bool GetKeyUp(KeyCode key) => s_up.Contains(key);
        public static string inputString => s_inputString;

        /// <summary>
        /// Buttons map to fixed keys instead of the project's Input Manager settings, and these
        /// four names are the only ones known.
        /// </summary>
        static KeyCode[] ButtonKeys(string buttonName)
        {
            switch (buttonName)
            {
                case "Submit": return new[] { KeyCode.Return, KeyCode.KeypadEnter };
                case "Cancel": return new[] { KeyCode.Escape };
                case "Horizontal": return new[] { KeyCode.LeftArrow, KeyCode.RightArrow };
                case "Vertical": return new[] { KeyCode.DownArrow, KeyCode.UpArrow };
                default: throw new ArgumentException("Input Button " + buttonName + " is not setup.\n To change the input settings use: Edit -> Settings -> Input");
            }
        }

        public static bool GetButtonDown(string buttonName)
        {
            foreach (KeyCode k in ButtonKeys(buttonName)) if (GetKeyDown(k)) return true;
            return false;
        }
        /// <summary>
        /// No mouse is ever reported: mousePresent is always false and mousePosition always zero,
        /// unlike Unity.
        /// </summary>
        public static bool mousePresent => false;
        public static Vector3 mousePosition => Vector3.zero;
    }
}
