// Part of the Unity stand-in: Time, advanced by the frame loop (Engine.RunFrame); deltaTime is scaled by timeScale, unscaledDeltaTime is not.
namespace UnityEngine
{
    public static class Time
    {
        internal const float FixedDeltaTime = 0.02f;

        private static float scale = 1f;
        private static float frameDeltaTime;
        private static float frameUnscaledDeltaTime;
        private static double scaledClock;
        private static double unscaledClock;
        private static int frames;

        // True while FixedUpdate runs, when deltaTime is the fixed step.
        internal static bool inFixedStep;

        public static float deltaTime
        {
            get { return inFixedStep ? FixedDeltaTime : frameDeltaTime; }
        }

        public static float unscaledDeltaTime
        {
            get { return frameUnscaledDeltaTime; }
        }

        /// <summary>
        /// 1 is real time, 0 stops the scaled clock.
        /// </summary>
        public static float timeScale
        {
            get { return scale; }
            set { scale = value; }
        }

        /// <summary>
        /// Scaled seconds since the start.
        /// </summary>
        public static float time
        {
            get { return (float)scaledClock; }
        }

        public static float unscaledTime
        {
            get { return (float)unscaledClock; }
        }

        public static int frameCount
        {
            get { return frames; }
        }

        internal static void Advance(float frameTime)
        {
            frames++;
            frameUnscaledDeltaTime = frameTime;
            frameDeltaTime = frameTime * scale;
            unscaledClock += frameTime;
            scaledClock += frameDeltaTime;
        }

        internal static void ResetClock()
        {
            scale = 1f;
            frameDeltaTime = 0f;
            frameUnscaledDeltaTime = 0f;
            scaledClock = 0.0;
            unscaledClock = 0.0;
            frames = 0;
            inFixedStep = false;
        }
    }
}
