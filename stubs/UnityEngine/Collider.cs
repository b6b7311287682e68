// Stand-in for Unity's UnityEngine.Collider.
namespace UnityEngine
{
    public class Collider : Behaviour
    {
        public bool isTrigger;
    }
}
