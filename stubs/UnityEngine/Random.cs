// Stand-in for Unity's UnityEngine.Random.
namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>From min up to, not including, max.</summary>
        public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }

        public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
    }
}
