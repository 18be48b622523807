// Stand-in for UnityEngine.Time: clocks advanced by StandIn.EngineLoop.
namespace UnityEngine
{
    public static class Time
    {
        internal static float scaledDelta, unscaledDelta, fixedTimeValue;
        internal static bool inFixed;
        public static float time { get; internal set; }
        public static float deltaTime => inFixed ? fixedDeltaTime : scaledDelta;
        public static float unscaledTime { get; internal set; }
        public static float unscaledDeltaTime => unscaledDelta;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        /// <summary>
        /// Unlike Unity's real-time clock, this equals unscaledTime and stays fixed through each
        /// frame.
        /// </summary>
        public static float realtimeSinceStartup => unscaledTime;

        internal static void Reset()
        {
            time = unscaledTime = scaledDelta = unscaledDelta = fixedTimeValue = 0f;
            frameCount = 0; timeScale = 1f; fixedDeltaTime = 0.02f; inFixed = false;
        }
    }
}
