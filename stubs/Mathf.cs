// Stands in for the Unity engine: maths helpers.
namespace UnityEngine
{
    public static class Mathf
    {
        /// <summary>
        /// Not clamped: t outside 0..1 extrapolates past a and b.
        /// </summary>
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * t;
        }
    }
}
