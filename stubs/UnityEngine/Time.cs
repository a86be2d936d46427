// Stand-in for the Unity engine: Time, advanced only by EngineHost.Frame.
namespace UnityEngine
{
    public static class Time
    {
        static double s_time, s_unscaledTime;

        public static float time { get { return (float)s_time; } }
        public static float deltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float unscaledTime { get { return (float)s_unscaledTime; } }
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            // dt is not capped here, unlike Unity's maximumDeltaTime.
            deltaTime = dt * timeScale;
            s_time += deltaTime;
            s_unscaledTime += dt;
            frameCount++;
        }
    }
}
