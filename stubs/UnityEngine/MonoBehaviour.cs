// Stand-in for Unity's UnityEngine.MonoBehaviour: a script; Engine calls its message methods by name.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Calls the method after time seconds of game time.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Time.time + time));
        }

        /// <summary>Drops this script's pending Invokes of the method.</summary>
        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
        }

        /// <summary>Runs the IEnumerator method to its first yield now, then on from frame to frame.</summary>
        public void StartCoroutine(string methodName)
        {
            Engine.Resume(this, (IEnumerator)Engine.Send(this, methodName));
        }
    }
}
