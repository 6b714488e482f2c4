/*
 * Plays clips found by name on three sources: looping game music, effects and narration. Effects
 * and narration play as one-shots, so each source's clip stays as it was.
 */
using UnityEngine;

namespace CysaNo
{
    public class SoundManager : MonoBehaviour
    {
        public static SoundManager instance;

        [SerializeField] private AudioSource musicSource, fxSource, narrationSource;
        [SerializeField] private AudioClip[] clips = new AudioClip[0];

        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
        }

        public void PlayGameMusic()
        {
            musicSource.clip = GetClip("Game Music");
            musicSource.loop = true;
            musicSource.Play();
        }

        public void PlayFX(string _name)
        {
            fxSource.PlayOneShot(GetClip(_name));
        }

        public void PlayNarrationFX(string _name)
        {
            narrationSource.PlayOneShot(GetClip(_name));
        }

        private AudioClip GetClip(string _name)
        {
            // Returns the first clip with that exact name, or null when none matches.
            return System.Array.Find(clips, _clip => _clip.name == _name);
        }
    }
}
