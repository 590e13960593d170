// Stand-in for the Unity engine: Time, advanced by a fixed 1/60 s per frame so runs repeat exactly.
namespace UnityEngine
{
    public class Time
    {
        internal static double s_time;
        internal static double s_unscaledTime;
        internal static double s_fixedTime;
        internal static int s_frameCount;
        static float s_timeScale = 1f;

        public static float time => (float)s_time;
        public static double timeAsDouble => s_time;
        public static float fixedTime => (float)s_fixedTime;
        public static float unscaledTime => (float)s_unscaledTime;
        public static float realtimeSinceStartup => (float)s_unscaledTime;
        public static float timeSinceLevelLoad => (float)(s_time - UnityEngine.SceneManagement.SceneManager.s_levelLoadTime);
        public static float deltaTime => EngineLoop.FrameTime * s_timeScale;
        public static float unscaledDeltaTime => EngineLoop.FrameTime;
        public static float smoothDeltaTime => deltaTime;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static int frameCount => s_frameCount;

        public static float timeScale
        {
            get => s_timeScale;
            set => s_timeScale = value < 0f ? 0f : value;
        }

        internal static void Advance()
        {
            s_time += (double)EngineLoop.FrameTime * s_timeScale;
            s_fixedTime += (double)EngineLoop.FrameTime * s_timeScale;
            s_unscaledTime += EngineLoop.FrameTime;
            s_frameCount++;
        }

        internal static void Reset()
        {
            s_time = 0;
            s_unscaledTime = 0;
            s_fixedTime = 0;
            s_frameCount = 0;
            s_timeScale = 1f;
        }
    }
}
