// Stand-in for Unity's UnityEngine.SkinnedMeshRenderer: nothing is drawn.
namespace UnityEngine
{
    public class SkinnedMeshRenderer : Component
    {
    }
}
