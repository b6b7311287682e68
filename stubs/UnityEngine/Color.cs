// Stand-in for Unity's UnityEngine.Color.
namespace UnityEngine
{
    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        /// <summary>
        /// Only two of Unity's many colour presets.
        /// </summary>
        public static Color red { get { return new Color(1, 0, 0, 1); } }
        public static Color magenta { get { return new Color(1, 0, 1, 1); } }
    }
}
