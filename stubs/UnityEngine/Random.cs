// Part of the Unity stand-in: Random (int ranges exclude max, float ranges include both bounds).
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        /// <summary>
        /// In 0..1, both included.
        /// </summary>
        public static float value
        {
            get { return (float)(generator.Next() / (double)(int.MaxValue - 1)); }
        }

        /// <summary>
        /// In min..max, both included.
        /// </summary>
        public static float Range(float min, float max)
        {
            float t = value;
            return min * (1f - t) + max * t;
        }

        /// <summary>
        /// From min up to max, max excluded; min when they are equal.
        /// </summary>
        public static int Range(int min, int max)
        {
            if (min == max)
            {
                return min;
            }
            return min < max ? generator.Next(min, max) : generator.Next(max + 1, min + 1);
        }
    }
}
