// Stand-in for Unity's UnityEngine.Mathf.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        /// <summary>Halves go to the even number, as in Unity.</summary>
        public static float Round(float f) { return (float)Math.Round(f); }
        public static float Abs(float f) { return Math.Abs(f); }
    }
}
