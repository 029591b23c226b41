// Stand-in for the Unity engine's Time, written for this project's build (not the maker's code).
// The clock advances only when Host.Step runs a frame.
namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f;
        static float frameDelta;
        internal static bool inFixedStep;

        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// Here this moves only when a frame begins, like unscaledTime; Unity's
        /// realtimeSinceStartup reads the real clock and also changes within a frame.
        /// </summary>
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static int frameCount { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDelta; } }

        public static float timeScale
        {
            get { return scale; }
            set { scale = Mathf.Max(0f, value); }
        }

        internal static void BeginFrame(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            frameDelta = dt * scale;
            time += frameDelta;
        }

        internal static void ResetClock()
        {
            time = 0f;
            unscaledTime = 0f;
            unscaledDeltaTime = 0f;
            frameDelta = 0f;
            frameCount = 0;
            scale = 1f;
            fixedDeltaTime = 0.02f;
            inFixedStep = false;
        }
    }
}
