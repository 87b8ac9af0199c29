// Stand-in for the engine's Mathf.
namespace UnityEngine
{
    public static class Mathf
    {
        public static float Min(float a, float b)
        {
            return a < b ? a : b;
        }

        public static float Max(float a, float b)
        {
            return a > b ? a : b;
        }

        /// <summary>
        /// If min exceeds max this always gives min; Unity gives max once value reaches min.
        /// </summary>
        public static float Clamp(float value, float min, float max)
        {
            return Max(min, Min(max, value));
        }

        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp(t, 0, 1);
        }
    }
}
