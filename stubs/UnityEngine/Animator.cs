// Stand-in for Unity's UnityEngine.Animator, with no state machine: its state is the one CrossFade last set,
// and triggers change nothing.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        AnimatorStateInfo state;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return state; }

        public void SetTrigger(string name) { }

        public void CrossFade(int stateNameHash, float transitionDuration, int layer, float normalizedTime)
        {
            state = new AnimatorStateInfo { nameHash = stateNameHash, normalizedTime = normalizedTime };
        }

        public static int StringToHash(string name)
        {
            int hash = 17;
            foreach (char c in name) hash = hash * 31 + c;
            return hash;
        }
    }
}
