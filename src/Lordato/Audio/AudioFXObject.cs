/*
 * Plays its AudioSource once on enable if a source and clip are set. It then deactivates its
 * GameObject as soon as playback stops, which SFXPool reads as free.
 */
using UnityEngine;

namespace Lordato.Audio
{
    public class AudioFXObject : MonoBehaviour
    {
        public AudioSource audioSource;

        private void OnEnable()
        {
            if (audioSource == null) 
                return;
            
            if (audioSource.clip == null)
                return;

            audioSource.Play();
        }

        private void Update()
        {
            if (!audioSource.isPlaying)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
