// Stand-in for Unity's audio (not Unity's code). No sound is made: a source only counts as playing
// until its clip's length has passed in game time.
using UnityEngine.Audio;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool playOnAwake = true;
        public float minDistance = 1f, maxDistance = 500f;
        public AudioMixerGroup outputAudioMixerGroup;
        private float _playedAt = float.NaN;

        public bool isPlaying => clip != null && Time.time - _playedAt < clip.length;

        public void Play() => _playedAt = Time.time;
        public void Stop() => _playedAt = float.NaN;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
    }
}
