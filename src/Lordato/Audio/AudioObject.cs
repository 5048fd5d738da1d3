/*
 * Asset pairing a background clip with the volume ceiling AudioPlayer fades it up to.
 */
using UnityEngine;

namespace Lordato.Audio
{
    [CreateAssetMenu(order = 5, fileName = "Background Audio Object")]
    public class AudioObject : ScriptableObject
    {
        public AudioClip clip;
        [Range(0.00f, 1.00f)]
        public float maxClipVolume = 1.00f;
    }
}
