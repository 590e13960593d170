// Stand-in for the Unity engine: Application (paths, the log event).
using System;
using System.IO;

namespace UnityEngine
{
    public class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        internal static void CallLogCallback(string condition, string stackTrace, LogType type)
        {
            // When a subscriber exists, the message goes only to it, whereas Unity writes its log
            // whether or not any handler is subscribed.
            LogCallback handler = logMessageReceived;
            if (handler == null)
            {
                if (type == LogType.Exception && !string.IsNullOrEmpty(stackTrace))
                    Console.Out.WriteLine(condition + Environment.NewLine + stackTrace);
                else
                    Console.Out.WriteLine(condition);
                return;
            }
            handler.Invoke(condition, stackTrace, type);
        }

        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Environment.CurrentDirectory, "SaveData");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string dataPath => AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        public static string streamingAssetsPath => Path.Combine(dataPath, "StreamingAssets");
    }
}
