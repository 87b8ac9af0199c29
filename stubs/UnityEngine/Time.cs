// Stand-in for the engine's Time, set by Engine.Step.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static int renderedFrameCount { get; internal set; }
    }
}
