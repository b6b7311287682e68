// Stand-in for Unity's UnityEngine.AudioSource: nothing is heard; what it played is kept in played.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public float pitch = 1;
        public float volume = 1;
        public AudioClip clip;
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void Play() { played.Add(clip); }
        public void PlayOneShot(AudioClip clip) { played.Add(clip); }
    }
}
