// Stand-in for Unity's UnityEngine.LayerMask: one bit a layer.
namespace UnityEngine
{
    public struct LayerMask
    {
        int mask;

        public static implicit operator int(LayerMask layerMask) { return layerMask.mask; }
        public static implicit operator LayerMask(int mask) { return new LayerMask { mask = mask }; }
    }
}
