// Stands in for the Unity engine: random numbers, from a fixed seed so runs repeat exactly.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random ms_random = new System.Random(0);

        /// <summary>
        /// The upper bound is excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return ms_random.Next(min, max);
        }

        internal static void Reset()
        {
            ms_random = new System.Random(0);
        }
    }
}
