// Stand-in for Unity's UnityEngine.WaitForSeconds: a coroutine that yields it goes on after that much game time.
namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
