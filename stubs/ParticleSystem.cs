// Stands in for the Unity engine: particles; nothing is drawn, only whether they play.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        private bool m_playing;

        public bool isPlaying
        {
            get { return m_playing; }
        }

        public void Play()
        {
            m_playing = true;
        }

        public void Stop()
        {
            m_playing = false;
        }

        internal override string Describe()
        {
            return m_playing ? "particles" : null;
        }
    }
}
