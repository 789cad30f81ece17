// Stand-in for Unity's Time: a fixed step of 0.02 s a frame, scaled by timeScale.
namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float time;
        public static float deltaTime;
        public static float fixedDeltaTime = 0.02f;
        public static int frameCount;

        internal static void Reset()
        {
            timeScale = 1f;
            time = 0f;
            deltaTime = 0f;
            frameCount = 0;
        }

        internal static void BeginFrame()
        {
            frameCount++;
            deltaTime = fixedDeltaTime * timeScale;
            time += deltaTime;
        }
    }
}
