// Stands in for the Unity engine: game time, which the frame loop advances by a fixed step.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }

        public static float realtimeSinceStartup { get; internal set; }
    }
}
