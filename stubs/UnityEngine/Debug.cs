// Stand-in for Unity's UnityEngine.Debug: logs go to the console; lines are not drawn.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
    }
}
