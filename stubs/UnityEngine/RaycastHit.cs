// Stand-in for Unity's UnityEngine.RaycastHit, a struct as in Unity.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public Collider collider;
    }
}
