// Stand-in for the Unity engine: Screen, a fixed 1920x1080 display.
namespace UnityEngine
{
    public sealed class Screen
    {
        static int s_width = 1920;
        static int s_height = 1080;

        public static int width => s_width;
        public static int height => s_height;
        public static bool fullScreen { get; set; } = true;

        /// <summary>
        /// Applies at once, unlike Unity, which switches at frame end.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_width = width;
            s_height = height;
            fullScreen = fullscreen;
        }
    }
}
