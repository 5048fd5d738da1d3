/*
 * Crossfades background music between two AudioSources on one GameObject. Start gathers the
 * sources and begins AudioObjects[0] on source 0. PlayBackgroundMusic picks a source, stores the
 * new AudioObject at the same index, starts its clip at once and sets _mustFade. While that flag
 * is set, Update fades the chosen source toward its clip's maxClipVolume and the other toward
 * silence, then clears the flag once the fade counts as done. AudioObjects and
 * _backgroundAudioSources are kept paired by index, so entry i of one describes entry i of the
 * other.
 */
using DG.Tweening;
using Lordato.CodeStructure.Variables;
using UnityEngine;

namespace Lordato.Audio
{
    [RequireComponent(typeof(AudioSource), typeof(AudioSource))]
    public class AudioPlayer : MonoBehaviour
    {
        [Header("~ Required ~")]
        public AudioObject[] AudioObjects = new AudioObject[2];
        
        [Header("~ Functional ~")]
        public FloatReference backgroundAudioFadeDuration;
        
        private AudioSource[] _backgroundAudioSources = new AudioSource[2];
        /// <summary>
        /// The source faded up; every other source is faded down.
        /// </summary>
        private AudioSource activeBackgroundSource;
        
        private bool _mustFade;
        /// <summary>
        /// Index the next clip is written to: true selects 0 and false selects 1. Only
        /// PlayBackgroundMusic sets it.
        /// </summary>
        private bool _isFirstAudioSource;
        
        private void Start()
        {
            GetAudioSources();
            // Stops source 0 and starts AudioObjects[0] on it at its ceiling volume, if one is
            // assigned.
            ResetAudioSource(0);
            activeBackgroundSource = _backgroundAudioSources[0];
        }

        private void GetAudioSources()
        {
            // Replaces the array with whatever AudioSources exist. Indices 0 and 1 are used
            // throughout, so a second one is added where RequireComponent gave only one.
            if (GetComponents<AudioSource>().Length < 2)
                gameObject.AddComponent<AudioSource>();
            _backgroundAudioSources = GetComponents<AudioSource>();
        }

        private void ResetAudioSource(int sourceIndex)
        {
            _backgroundAudioSources[sourceIndex].Stop();
            _backgroundAudioSources[sourceIndex].clip = null;
            
            if(AudioObjects[0] != null)
            {
                _backgroundAudioSources[0].clip = AudioObjects[0].clip;
                _backgroundAudioSources[0].volume = AudioObjects[0].maxClipVolume;
                _backgroundAudioSources[0].Play();
            }
        }
        
        public void PlayBackgroundMusic(AudioObject clipToPlay)
        {
            // True when source 0 is silent, so the new clip goes to source 0. Otherwise it goes to
            // source 1, even if source 1 is also playing.
            _isFirstAudioSource = !_backgroundAudioSources[0].isPlaying;
            SetActiveBackgroundAudioSource(clipToPlay);
            _mustFade = true;
        }

        private void SetActiveBackgroundAudioSource(AudioObject clipToPlay)
        {
            // The active source must be chosen before _mustFade is set, because the first fade
            // step reads it. The clip starts at whatever volume that source already has.
            activeBackgroundSource = _backgroundAudioSources[_isFirstAudioSource ? 0 : 1];
            SetAudioObject(clipToPlay);
        }
        
        private void SetAudioObject(AudioObject audioObject)
        {
            AudioObjects[_isFirstAudioSource ? 0 : 1] = audioObject;
            SetAudioClip(AudioObjects[_isFirstAudioSource ? 0 : 1].clip);
        }

        private void SetAudioClip(AudioClip clipToPlay)
        {
            _backgroundAudioSources[_isFirstAudioSource ? 0 : 1].clip = clipToPlay;
            StartAudioClip();
        }

        private void StartAudioClip()
        {
            _backgroundAudioSources[_isFirstAudioSource ? 0 : 1].Play();
        }
        
        private void Update()
        {
            if (_mustFade)
                FadeBackgroundSource();
        }

        private void FadeBackgroundSource()
        {
            // Moves the active source toward its clip's ceiling and the other toward 0. This runs
            // every frame while _mustFade is set, each time tweening from the current volume.
            _backgroundAudioSources[0].DOFade(_backgroundAudioSources[0] == activeBackgroundSource ? AudioObjects[0].maxClipVolume : 0.0f, backgroundAudioFadeDuration.Value);
            _backgroundAudioSources[1].DOFade(_backgroundAudioSources[1] == activeBackgroundSource ? AudioObjects[1].maxClipVolume : 0.0f, backgroundAudioFadeDuration.Value);

            // The fade ends when source 0 is the target and has passed 90% of its ceiling, e.g.
            // above 0.72 for a maxClipVolume of 0.8. Source 1 is then stopped.
            if (_backgroundAudioSources[0] == activeBackgroundSource && _backgroundAudioSources[0].volume > (AudioObjects[0].maxClipVolume / 100) * 90)
            {
                _backgroundAudioSources[1].Stop();
                _mustFade = false;
            }
            // The fade also ends when source 1 is the target and source 0 has dropped to 0.1 or
            // below. Both checks read only source 0's volume.
            if (_backgroundAudioSources[0] != activeBackgroundSource && _backgroundAudioSources[0].volume <= 0.1f)
            {
                _backgroundAudioSources[0].Stop();
                _mustFade = false;
            }
        }
    }
}
