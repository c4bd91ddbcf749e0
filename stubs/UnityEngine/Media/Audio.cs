// Stand-in for Unity's AudioSource, AudioClip and UnityEngine.Audio (AudioMixer):
// they keep the values set on them; nothing is heard. Not the game.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public AudioClip lastOneShot; // stand-in's own: the clip last given to PlayOneShot
        bool playing;
        float startedAt;

        public bool isPlaying
        {
            get { return playing && Time.realtimeSinceStartup >= startedAt; }
        }
        public void Play() { PlayDelayed(0f); }
        public void PlayDelayed(float delay) { playing = true; startedAt = Time.realtimeSinceStartup + delay; }
        public void Stop() { playing = false; }
        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
        public void PlayOneShot(AudioClip clip, float volumeScale) { lastOneShot = clip; }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value) { values[name] = value; return true; }
        public bool GetFloat(string name, out float value) { return values.TryGetValue(name, out value); }
    }
}
