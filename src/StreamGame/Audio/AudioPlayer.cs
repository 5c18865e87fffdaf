/*
 * Runs a single audio player object: one shared source for fire-and-forget sounds, a fixed pool of
 * ten looping sources addressed by index, and one music source. Update polls the music source each
 * frame, so when a track ends the next one starts. Music comes from the most recently added
 * override if there is one, otherwise from a cycling playlist. The volume setters write straight
 * to the sources that Awake creates, so they can only be used once Awake has run.
 */
#region Usings

using System.Collections.Generic;
using System.Linq;
using UnityEngine;

#endregion

namespace StreamGame.Audio
{
    public class AudioPlayer : MonoBehaviour
    {
        #region Initialization

        public static void Initialize(GameObject root)
        {
            var go = new GameObject("AudioPlayer");
            go.transform.SetParent(root.transform);
            // Get is assigned from the component that AddComponent returns; the component's
            // sources come from Awake, not from this method.
            Get = go.AddComponent<AudioPlayer>();
        }

        public static AudioPlayer Get { get; private set; }

        #endregion

        #region MonoBehaviour

        private AudioSource _oneShotAudioSource;
        private List<AudioSource> _loopAudioSources;
        
        private void Awake()
        {
            // _soundVolume and _musicVolume still hold their default of 0 here, so every source
            // starts silent until the volume properties are set to a non-zero value.
            _oneShotAudioSource = CreateAudioSource("OneShotAudioSource", SoundVolume);
            _loopAudioSources = new List<AudioSource>();
            
            for (var i = 0; i < 10; i++)
            {
                var source = CreateAudioSource("LoopAudioSource" + i, SoundVolume);
                source.loop = true;
                _loopAudioSources.Add(source);
            }

            _musicAudioSource = CreateAudioSource("MusicAudioSource", MusicVolume);
            _overridenMusic = new List<OverridenMusic>();
        }

        #endregion

        #region Sound

        private float _soundVolume;

        public float SoundVolume
        {
            get => _soundVolume;
            set
            {
                // Skips assignments closer than Mathf.Epsilon to the stored value, so setting 0
                // right after creation changes nothing.
                if (Mathf.Abs(_soundVolume - value) < Mathf.Epsilon)
                    return;

                _soundVolume = value;
                _oneShotAudioSource.volume = value;
                
                foreach (var audioSource in _loopAudioSources)
                    audioSource.volume = value;
            }
        }
        
        public void PlaySound(string path)
        {
            var clip = Resources.Load<AudioClip>("Sounds/" + path);
            if (clip == null)
                return;
            
            PlaySound(clip);
        }

        public void PlaySound(AudioClip clip)
        {
            // The volume scale is multiplied by the source volume, which already holds
            // SoundVolume, so the clip plays at full scale.
            _oneShotAudioSource.PlayOneShot(clip);
        }

        /// <summary>
        /// Takes the first pool source that is not playing. It returns -1 when all ten are busy,
        /// and the clip is then not played. Once a loop is stopped, its index can be handed out
        /// again for a different clip.
        /// </summary>
        public int PlaySoundLooped(AudioClip clip)
        {
            var index = _loopAudioSources.FindIndex(src => !src.isPlaying);

            if (index < 0)
                return index;
                
            var audioSource = _loopAudioSources[index];
            audioSource.clip = clip;
            audioSource.Play();
            
            return index;
        }
        
        public void StopSoundLoop(int index)
        {
            // Negative indices are ignored, so the -1 from a full pool can be passed back here
            // directly.
            if (index < 0)
                return;
            
            _loopAudioSources[index].Stop();
        }
        
        public void StopAllSounds()
        {
            // Disabling the source stops clips started with PlayOneShot, which have no per-clip
            // Stop. Re-enabling it keeps later PlaySound calls working.
            _oneShotAudioSource.enabled = false;
            _oneShotAudioSource.enabled = true;

            foreach (var audioSource in _loopAudioSources)
                audioSource.Stop();
        }

        #endregion

        #region Music

        private float _musicVolume;

        public float MusicVolume
        {
            get => _musicVolume;
            set
            {
                if (Mathf.Abs(_musicVolume - value) < Mathf.Epsilon)
                    return;

                _musicVolume = value;
                _musicAudioSource.volume = value;
            }
        }

        private AudioSource _musicAudioSource;
        private string[] _playlist;
        private int _playlistIndex;

        public void SetPlaylist(IList<string> playlist)
        {
            _playlist = playlist.ToArray();
            _playlistIndex = 0;
            NextTrack();
        }

        /// <summary>
        /// Works as a handle. Removal matches the same instance, so two overrides with the same
        /// Path are removed separately.
        /// </summary>
        public class OverridenMusic
        {
            public OverridenMusic(string path)
            {
                Path = path;
            }

            public string Path { get; private set; }
        }
        
        private List<OverridenMusic> _overridenMusic;

        public OverridenMusic AddOverridenMusic(string path)
        {
            var overridenMusic = new OverridenMusic(path);
            _overridenMusic.Add(overridenMusic);
            // Switches to the new override right away, because NextTrack always picks the last
            // item in the list.
            NextTrack();
            return overridenMusic;
        }

        public void RemoveOverridenMusic(OverridenMusic overridenMusic)
        {
            if (_overridenMusic.Remove(overridenMusic))
                NextTrack();
        }

        private void Update()
        {
            if (_musicAudioSource.isPlaying)
                return;
            
            // The playlist only advances when no override is active. Example: three tracks at
            // index 2 wrap to (2 + 1) % 3 = 0.
            if (_overridenMusic.Count == 0 && _playlist != null)
                _playlistIndex = (_playlistIndex + 1) % _playlist.Length;
            
            NextTrack();
        }

        private void NextTrack()
        {
            string path;
            
            if (_overridenMusic.Count > 0)
                path = _overridenMusic[_overridenMusic.Count - 1].Path;
            else if (_playlist != null)
                path = _playlist[_playlistIndex];
            else
                return;

            var clip = Resources.Load<AudioClip>("Sounds/Music/" + path);
            // A clip that fails to load leaves the music source idle, so the next Update tries
            // again, moving on one playlist entry each time.
            if (clip == null)
                return;

            _musicAudioSource.clip = clip;
            _musicAudioSource.Play();
        }

        #endregion
        
        #region Helpers

        /// <summary>
        /// Each source sits on its own child GameObject under this player.
        /// </summary>
        private AudioSource CreateAudioSource(string goName, float volume)
        {
            var go = new GameObject(goName);
            go.transform.SetParent(transform);
            var audioSource = go.AddComponent<AudioSource>();
            audioSource.volume = volume;
            return audioSource;
        }

        #endregion
    }
}
