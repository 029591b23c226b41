// Stand-in for Unity's Screen (UnityEngine), written for this project's build; not the maker's code.
namespace UnityEngine
{
    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 here; Unity reports the real screen or window size.
        /// </summary>
        internal const int DefaultWidth = 1080;
        internal const int DefaultHeight = 1920;

        private static int s_Width = DefaultWidth;
        private static int s_Height = DefaultHeight;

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
        }
    }
}
