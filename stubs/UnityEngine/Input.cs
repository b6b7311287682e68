// Stand-in for Unity's UnityEngine.Input: the primary button only. Press and Release are the host's, as a
// player's finger, between frames; the next frame sees them.
namespace UnityEngine
{
    public static class Input
    {
        static bool down, up;

        public static Vector3 mousePosition { get; private set; }

        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

        public static void Press(Vector3 screenPosition)
        {
            mousePosition = screenPosition;
            down = true;
        }

        public static void Release(Vector3 screenPosition)
        {
            mousePosition = screenPosition;
            up = true;
        }

        internal static void EndFrame() { down = up = false; }
    }
}
