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

        public float length { get; private set; }
    }

    public class AudioSource : MonoBehaviour
    {
        private float m_volume = 1f;

        public AudioClip clip { get; set; }
        public float volume { get { return m_volume; } set { m_volume = Mathf.Clamp01(value); } }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get; set; }

        /// <summary>Each play as "clipname@effectiveVolume".</summary>
        public List<string> played = new List<string>();
        public AudioClip lastClip;

        public void Play()
        {
            if (!IsAlive(clip)) return;
            isPlaying = true;
            Record(clip, 1f);
        }

        public void Stop() { isPlaying = false; }

        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (!IsAlive(clip)) return;
            Record(clip, volumeScale);
        }

        void Record(AudioClip c, float volumeScale)
        {
            played.Add(c.name + "@" + (volume * volumeScale).ToString("0.##", CultureInfo.InvariantCulture));
            lastClip = c;
        }

        private void OnEnable()
        {
            if (playOnAwake && IsAlive(clip)) Play();
        }

        private void OnDisable() { Stop(); }

        internal override void ResetForClone(GameObject go)
        {
            base.ResetForClone(go);
            played = new List<string>();
            lastClip = null;
            isPlaying = false;
        }
    }
}
