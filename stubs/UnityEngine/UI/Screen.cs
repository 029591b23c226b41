// Stand-in for Unity's Screen (UnityEngine), written for this project's build; not the maker's code.
namespace UnityEngine
{
    /// <summary>
    /// The display: a phone held upright, 1080 x 1920 pixels at 440 dpi, until the host (or a test)
    /// changes it with SetResolution. Host.Reset puts the default back.
    /// </summary>
    public static class Screen
    {
        internal const int DefaultWidth = 1080;
        internal const int DefaultHeight = 1920;
        internal const float DefaultDpi = 440f;

        private static int s_Width = DefaultWidth;
        private static int s_Height = DefaultHeight;
        private static float s_Dpi = DefaultDpi;
        private static bool s_FullScreen = true;

        static Screen()
        {
            Host.OnReset += ResetToDefault;
        }

        public static int width
        {
            get { return s_Width; }
        }

        public static int height
        {
            get { return s_Height; }
        }

        public static float dpi
        {
            get { return s_Dpi; }
            internal set { s_Dpi = value; }
        }

        public static bool fullScreen
        {
            get { return s_FullScreen; }
            set { s_FullScreen = value; }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_Width = width < 1 ? 1 : width;
            s_Height = height < 1 ? 1 : height;
            s_FullScreen = fullscreen;
        }

        internal static void ResetToDefault()
        {
            s_Width = DefaultWidth;
            s_Height = DefaultHeight;
            s_Dpi = DefaultDpi;
            s_FullScreen = true;
        }
    }
}
