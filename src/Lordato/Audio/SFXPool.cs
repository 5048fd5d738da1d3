/*
 * Keeps a growing pool of AudioFXObjects under one child GameObject and hands them out for
 * one-shot positional sounds. Start builds initialPoolSize inactive objects. GetAudioObject takes
 * the first inactive object, or makes a new one if all are busy, copies an SFXPoolData's settings
 * onto its AudioSource and activates it. Activation makes AudioFXObject play, and it deactivates
 * itself when done, which frees it for reuse here. The code in this class only ever adds to the
 * pool.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Lordato.CodeStructure.Variables;
using UnityEngine;

namespace Lordato.Audio
{
    public class SFXPool : MonoBehaviour
    {
        [Header("~ Functional ~")]
        public IntReference initialPoolSize;

        private readonly List<AudioFXObject> _audioObjectPool = new List<AudioFXObject>();
        private Transform poolParent;
        /// <summary>
        /// Counts the objects created so far. It serves as the loop counter for the initial pool
        /// and as the number in each object's name, e.g. AudioFXObject_6 is the first extra object
        /// after an initial pool of 5.
        /// </summary>
        private int lastPoolIndex = 0;

        private void Start()
        {
            Initialize();
        }

        private void Initialize()
        {
            if (poolParent == null)
                CreatePoolParent();

            if (_audioObjectPool.Count == 0)
                CreateInitialObjectPool();
        }

        private void CreatePoolParent()
        {
            poolParent = new GameObject("AudioFXObject Pool Parent").transform;
            poolParent.SetParent(transform);
        }

        private void CreateInitialObjectPool()
        {
            lastPoolIndex = 0;

            // CreateNewAudioFXObject increments lastPoolIndex, which ends this loop. A size of 0
            // or less creates nothing.
            while (lastPoolIndex < initialPoolSize.Value)
            {
                _audioObjectPool.Add(CreateNewAudioFXObject());
            }
        }

        private AudioFXObject CreateNewAudioFXObject()
        {
            lastPoolIndex++;
            AudioFXObject newAudioObject = new GameObject("AudioFXObject_" + lastPoolIndex).AddComponent<AudioFXObject>();
            newAudioObject.transform.SetParent(poolParent);
            newAudioObject.audioSource = newAudioObject.gameObject.AddComponent<AudioSource>();
            // Created inactive so it counts as free and its OnEnable does not play yet.
            newAudioObject.gameObject.SetActive(false);

            return newAudioObject;
        }

        [UsedImplicitly]
        public void GetAudioObject(SFXPoolData sfxData)
        {
            AudioFXObject newAudio = GetAvailableAudioObject();

            newAudio.audioSource.playOnAwake = false;
            newAudio.transform.position = sfxData.spawnTransform.position;
            newAudio.audioSource.clip = sfxData.audioClip;
            newAudio.audioSource.minDistance = sfxData.minAudioDistance;
            newAudio.audioSource.maxDistance = sfxData.maxAudioDistance;
            newAudio.audioSource.volume = sfxData.sourceVolume;

            if (sfxData.audioMixer != null)
                newAudio.audioSource.outputAudioMixerGroup = sfxData.audioMixer;

            // Activation must come last: AudioFXObject plays in OnEnable, so the clip, position
            // and volume have to be set before it.
            newAudio.gameObject.SetActive(true);
        }

        private AudioFXObject GetAvailableAudioObject()
        {
            foreach (var audio in _audioObjectPool)
            {
                // Inactive means free, because AudioFXObject deactivates itself once its clip
                // stops.
                if (!audio.gameObject.activeInHierarchy)
                {
                    return audio;
                }
            }

            AudioFXObject newAudioObject = CreateNewAudioFXObject();
            _audioObjectPool.Add(newAudioObject);
            return newAudioObject;
        }
    }
}
