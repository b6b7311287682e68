// Stand-in for Unity's UnityEngine.AudioClip: a blank asset.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
