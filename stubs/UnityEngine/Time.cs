// Stand-in for Unity's UnityEngine.Time; Engine advances it.
namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Game seconds of this frame, or the fixed step inside FixedUpdate.</summary>
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        /// <summary>Game seconds since the start: real time scaled by timeScale.</summary>
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
        public static float realtimeSinceStartup { get; internal set; }
    }
}
