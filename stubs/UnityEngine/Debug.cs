// Stand-in for the Unity engine: Debug logging, routed through Application.logMessageReceived.
using System;
using System.Diagnostics;

namespace UnityEngine
{
    /// <summary>
    /// Unity also has Assert = 1, which is left out here.
    /// </summary>
    public enum LogType
    {
        Error = 0,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public class Debug
    {
        static string Text(object message) => message == null ? "Null" : message.ToString();

        static string Trace() => new StackTrace(2, true).ToString();

        /// <summary>
        /// Log and LogWarning pass an empty stack trace here, while Unity by default supplies one.
        /// </summary>
        public static void Log(object message) => Application.CallLogCallback(Text(message), string.Empty, LogType.Log);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));

        public static void LogWarning(object message) => Application.CallLogCallback(Text(message), string.Empty, LogType.Warning);

        public static void LogError(object message) => Application.CallLogCallback(Text(message), Trace(), LogType.Error);

        public static void LogException(Exception exception)
        {
            if (exception == null) { LogError("Null exception"); return; }
            Application.CallLogCallback(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? string.Empty, LogType.Exception);
        }
    }
}
