// Stand-in for the Unity engine: Debug logging, routed through Application.logMessageReceived.
using System;
using System.Diagnostics;

namespace UnityEngine
{
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public class Debug
    {
        public static bool isDebugBuild => true;

        static string Text(object message) => message == null ? "Null" : message.ToString();

        static string Trace() => new StackTrace(2, true).ToString();

        public static void Log(object message) => Application.CallLogCallback(Text(message), string.Empty, LogType.Log);
        public static void Log(object message, Object context) => Log(message);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogFormat(Object context, string format, params object[] args) => Log(string.Format(format, args));

        public static void LogWarning(object message) => Application.CallLogCallback(Text(message), string.Empty, LogType.Warning);
        public static void LogWarning(object message, Object context) => LogWarning(message);
        public static void LogWarningFormat(string format, params object[] args) => LogWarning(string.Format(format, args));
        public static void LogWarningFormat(Object context, string format, params object[] args) => LogWarning(string.Format(format, args));

        public static void LogError(object message) => Application.CallLogCallback(Text(message), Trace(), LogType.Error);
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
        public static void LogErrorFormat(Object context, string format, params object[] args) => LogError(string.Format(format, args));

        public static void LogException(Exception exception)
        {
            if (exception == null) { LogError("Null exception"); return; }
            Application.CallLogCallback(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? string.Empty, LogType.Exception);
        }

        public static void LogException(Exception exception, Object context) => LogException(exception);

        public static void Assert(bool condition)
        {
            if (!condition) Application.CallLogCallback("Assertion failed", Trace(), LogType.Assert);
        }

        public static void Assert(bool condition, object message)
        {
            if (!condition) Application.CallLogCallback(Text(message), Trace(), LogType.Assert);
        }

        public static void Assert(bool condition, object message, Object context) => Assert(condition, message);

        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void Break() { }
    }
}
