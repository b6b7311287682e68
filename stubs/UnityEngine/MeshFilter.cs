// Stand-in for Unity's UnityEngine.MeshFilter.
namespace UnityEngine
{
    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
    }
}
