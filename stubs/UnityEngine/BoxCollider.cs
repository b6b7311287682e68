// Stand-in for Unity's UnityEngine.BoxCollider, taken as an axis-aligned box around the object's position.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }
}
