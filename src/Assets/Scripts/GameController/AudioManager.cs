/*
 * Gives the singleton's game object two audio sources: one loops background music loaded from
 * Resources, the other carries the sound mute flag. Awake adds both when the component is added,
 * so they exist before any method here runs.
 */
using UnityEngine;

namespace BrivaRix.Common
{
    public class AudioManager : MonoSingleton<AudioManager>
    {
        private AudioSource musicSource;
        private AudioSource soundSource;

        private void Awake()
        {
            musicSource = gameObject.AddComponent<AudioSource>();
            soundSource = gameObject.AddComponent<AudioSource>();
        }

        public void PlayBgMusic(string path)
        {
            // A path with no asset gives a null clip, so Play starts nothing and the log shows
            // playing: False.
            musicSource.clip = Resources.Load<AudioClip>(path);
            musicSource.loop = true;
            musicSource.Play();
            Debug.Log("BgMusic " + path + " playing: " + musicSource.isPlaying);
        }

        public void StopBgMusic()
        {
            musicSource.Stop();
            Debug.Log("BgMusic stopped, playing: " + musicSource.isPlaying);
        }

        /// <summary>
        /// Only soundSource is muted, so background music keeps playing.
        /// </summary>
        public void Mute()
        {
            soundSource.mute = true;
            Debug.Log("Sound muted: " + soundSource.mute);
        }

        public void OpenSound()
        {
            soundSource.mute = false;
            Debug.Log("Sound muted: " + soundSource.mute);
        }
    }
}
