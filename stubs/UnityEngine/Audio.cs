// Stand-in for the Unity engine: AudioClip and AudioSource (plays are recorded, not heard).
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        public float length { get; }
    }

    public class AudioSource : MonoBehaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        /// <summary>
        /// Only Stop (or OnDisable) clears this in the stub; in Unity it also turns false once the
        /// clip has finished.
        /// </summary>
        public bool isPlaying { get; private set; }

        /// <summary>Each play as "clipname@effectiveVolume".</summary>
        public List<string> played = new List<string>();
        public AudioClip lastClip;

        public void Stop() { isPlaying = false; }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Record(clip, volumeScale);
        }

        void Record(AudioClip c, float volumeScale)
        {
            played.Add(c.name + "@" + (volume * volumeScale).ToString("0.##", CultureInfo.InvariantCulture));
            lastClip = c;
        }

        // Plays the clip on enable (play on awake).
        private void OnEnable()
        {
            if (!IsAlive(clip)) return;
            isPlaying = true;
            Record(clip, 1f);
        }

        private void OnDisable() { Stop(); }
    }
}
