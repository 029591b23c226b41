// Stand-in for Unity's Screen (UnityEngine), written for this project's build; not the maker's code.
namespace UnityEngine
{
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

        internal static void ResetToDefault()
        {
            s_Width = DefaultWidth;
            s_Height = DefaultHeight;
            s_Dpi = DefaultDpi;
            s_FullScreen = true;
        }
    }
}
