// Stand-in for Unity's UnityEngine.Texture: a blank asset.
namespace UnityEngine
{
    public class Texture : Object
    {
    }
}
