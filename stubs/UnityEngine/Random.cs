// Stand-in for the engine's Random.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>
        /// From 0 to 1, both ends included.
        /// </summary>
        public static float value
        {
            get { return random.Next(16777217) / 16777216f; }
        }

        public static void InitState(int seed)
        {
            // A seed gives other numbers than Unity's.
            random = new System.Random(seed);
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + value * (maxInclusive - minInclusive);
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }
    }
}
