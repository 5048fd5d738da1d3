/*
 * Inspector-set description of one sound effect. SFXPool.GetAudioObject reads its position, clip,
 * distance range, volume and optional mixer group.
 */
using UnityEngine;
using UnityEngine.Audio;

namespace Lordato.Audio
{
    public class SFXPoolData : MonoBehaviour
    {
        [Header("~ Required ~")]
        public Transform spawnTransform;
        public AudioClip audioClip;
        public float minAudioDistance;
        
        [Header("~ Optional ~")]
        public AudioMixerGroup audioMixer;
        public float maxAudioDistance = 15.00f;
        public float sourceVolume = 1.00f;
    }
}
