// Stand-in for the Unity engine: Time, advanced by a fixed 1/60 s per frame so runs repeat exactly.
namespace UnityEngine
{
    public class Time
    {
        internal static double s_time;
        internal static double s_fixedTime;
        internal static int s_frameCount;

        public static float time => (float)s_time;
        public static float fixedTime => (float)s_fixedTime;
        public static float deltaTime => EngineLoop.FrameTime;
        public static int frameCount => s_frameCount;

        internal static void Advance()
        {
            s_time += EngineLoop.FrameTime;
            s_fixedTime += EngineLoop.FrameTime;
            s_frameCount++;
        }

        internal static void Reset()
        {
            s_time = 0;
            s_fixedTime = 0;
            s_frameCount = 0;
        }
    }
}
