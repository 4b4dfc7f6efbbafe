// Stands in for the Unity engine: a sound source. No sound is made; it plays for the clip's length
// of game time after its delay.
namespace UnityEngine
{
    public class AudioSource : Component
    {
        private bool m_playing;
        private bool m_paused;
        private float m_endTime;
        private float m_remaining;

        public AudioClip clip { get; set; }

        /// <summary>
        /// True from the call until delay plus clip length has passed; false while paused or
        /// stopped.
        /// </summary>
        public bool isPlaying
        {
            get { return m_playing && !m_paused && clip != null && Time.time < m_endTime; }
        }

        public void Play()
        {
            PlayDelayed(0f);
        }

        public void PlayDelayed(float delay)
        {
            m_playing = true;
            m_paused = false;
            m_endTime = Time.time + delay + (clip != null ? clip.length : 0f);
        }

        public void Stop()
        {
            m_playing = false;
            m_paused = false;
        }

        public void Pause()
        {
            if (m_playing && !m_paused)
            {
                m_paused = true;
                m_remaining = m_endTime - Time.time;
            }
        }

        public void UnPause()
        {
            if (m_paused)
            {
                m_paused = false;
                m_endTime = Time.time + m_remaining;
            }
        }

        internal override string Describe()
        {
            return isPlaying ? "playing " + clip.name : null;
        }
    }
}
