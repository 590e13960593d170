// Stand-in for the Unity engine: Input (keys set one frame at a time by the player program or tests) and KeyCode.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Delete = 127,
        Tab = 9,
        Clear = 12,
        Return = 13,
        Pause = 19,
        Escape = 27,
        Space = 32,
        Keypad0 = 256, Keypad1 = 257, Keypad2 = 258, Keypad3 = 259, Keypad4 = 260,
        Keypad5 = 261, Keypad6 = 262, Keypad7 = 263, Keypad8 = 264, Keypad9 = 265,
        KeypadPeriod = 266, KeypadDivide = 267, KeypadMultiply = 268, KeypadMinus = 269, KeypadPlus = 270,
        KeypadEnter = 271,
        KeypadEquals = 272,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        Insert = 277, Home = 278, End = 279, PageUp = 280, PageDown = 281,
        F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289, F9 = 290, F10 = 291, F11 = 292, F12 = 293,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
        Comma = 44, Minus = 45, Period = 46, Slash = 47,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
        N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325,
        JoystickButton0 = 330, JoystickButton1 = 331, JoystickButton2 = 332, JoystickButton3 = 333, JoystickButton4 = 334,
        JoystickButton5 = 335, JoystickButton6 = 336, JoystickButton7 = 337, JoystickButton8 = 338, JoystickButton9 = 339,
        JoystickButton10 = 340, JoystickButton11 = 341, JoystickButton12 = 342, JoystickButton13 = 343, JoystickButton14 = 344,
        JoystickButton15 = 345, JoystickButton16 = 346, JoystickButton17 = 347, JoystickButton18 = 348, JoystickButton19 = 349,
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public class Input
    {
        static HashSet<KeyCode> s_queued = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_down = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_held = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_up = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_released = new HashSet<KeyCode>();

        /// <summary>Stand-in only: the key reads as down (GetKeyDown, GetKey) during the next Step, and up (GetKeyUp) during the Step after.</summary>
        public static void PressKey(KeyCode key) => s_queued.Add(key);

        internal static void BeginFrame()
        {
            s_up = s_released;
            s_released = new HashSet<KeyCode>();
            s_down = s_queued;
            s_held = new HashSet<KeyCode>(s_queued);
            s_queued = new HashSet<KeyCode>();
        }

        internal static void EndFrame()
        {
            s_released = new HashSet<KeyCode>(s_down);
            s_down.Clear();
            s_held.Clear();
            s_up.Clear();
        }

        internal static void Reset()
        {
            s_queued.Clear(); s_down.Clear(); s_held.Clear(); s_up.Clear(); s_released.Clear();
        }

        public static bool GetKeyDown(KeyCode key) => s_down.Contains(key);
        public static bool GetKey(KeyCode key) => s_held.Contains(key);
        public static bool GetKeyUp(KeyCode key) => s_up.Contains(key);

        public static bool GetKeyDown(string name) => GetKeyDown(KeyFromName(name));
        public static bool GetKey(string name) => GetKey(KeyFromName(name));
        public static bool GetKeyUp(string name) => GetKeyUp(KeyFromName(name));

        static readonly Dictionary<string, KeyCode> s_names = new Dictionary<string, KeyCode>(StringComparer.OrdinalIgnoreCase)
        {
            { "up", KeyCode.UpArrow }, { "down", KeyCode.DownArrow }, { "left", KeyCode.LeftArrow }, { "right", KeyCode.RightArrow },
            { "enter", KeyCode.KeypadEnter }, { "[enter]", KeyCode.KeypadEnter }, { "return", KeyCode.Return },
            { "escape", KeyCode.Escape }, { "space", KeyCode.Space }, { "tab", KeyCode.Tab }, { "backspace", KeyCode.Backspace },
            { "delete", KeyCode.Delete }, { "left shift", KeyCode.LeftShift }, { "right shift", KeyCode.RightShift },
            { "left ctrl", KeyCode.LeftControl }, { "right ctrl", KeyCode.RightControl },
            { "left alt", KeyCode.LeftAlt }, { "right alt", KeyCode.RightAlt },
            { "page up", KeyCode.PageUp }, { "page down", KeyCode.PageDown }, { "home", KeyCode.Home }, { "end", KeyCode.End },
            { "insert", KeyCode.Insert },
            { "mouse 0", KeyCode.Mouse0 }, { "mouse 1", KeyCode.Mouse1 }, { "mouse 2", KeyCode.Mouse2 },
        };

        static KeyCode KeyFromName(string name)
        {
            if (name == null) throw new ArgumentException("Input Key named:  is unknown");
            if (s_names.TryGetValue(name, out KeyCode k)) return k;
            if (name.Length == 1 && char.IsDigit(name[0])) return KeyCode.Alpha0 + (name[0] - '0');
            if (name.Length == 3 && name[0] == '[' && name[2] == ']' && char.IsDigit(name[1])) return KeyCode.Keypad0 + (name[1] - '0');
            if (name.StartsWith("joystick button ", StringComparison.OrdinalIgnoreCase)
                && int.TryParse(name.Substring(16), out int b) && b >= 0 && b <= 19)
                return KeyCode.JoystickButton0 + b;
            if (Enum.TryParse(name.Replace(" ", ""), true, out KeyCode parsed)) return parsed;
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }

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

        public static bool GetButton(string buttonName)
        {
            foreach (KeyCode k in ButtonKeys(buttonName)) if (GetKey(k)) return true;
            return false;
        }

        public static bool GetButtonUp(string buttonName)
        {
            foreach (KeyCode k in ButtonKeys(buttonName)) if (GetKeyUp(k)) return true;
            return false;
        }

        public static float GetAxisRaw(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal": return (GetKey(KeyCode.RightArrow) ? 1f : 0f) - (GetKey(KeyCode.LeftArrow) ? 1f : 0f);
                case "Vertical": return (GetKey(KeyCode.UpArrow) ? 1f : 0f) - (GetKey(KeyCode.DownArrow) ? 1f : 0f);
                case "Mouse X":
                case "Mouse Y":
                case "Mouse ScrollWheel":
                    return 0f;
                default: throw new ArgumentException("Input Axis " + axisName + " is not setup.\n To change the input settings use: Edit -> Settings -> Input");
            }
        }

        public static float GetAxis(string axisName) => GetAxisRaw(axisName);

        public static bool anyKeyDown => s_down.Count > 0;
        public static bool anyKey => s_held.Count > 0;
        public static bool mousePresent => false;
        public static Vector3 mousePosition => Vector3.zero;
        public static Vector2 mouseScrollDelta => Vector2.zero;
        public static bool GetMouseButtonDown(int button) => false;
        public static bool GetMouseButton(int button) => false;
        public static bool GetMouseButtonUp(int button) => false;
        public static int touchCount => 0;
        public static bool touchSupported => false;
        public static Touch GetTouch(int index) => throw new ArgumentException("Index out of bounds.");
        public static string inputString => string.Empty;
    }
}
