// Stands in for the Unity engine: a sound among the resources; only its length is read.
using System;
using System.Text;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        private readonly float m_length;

        private AudioClip(float length)
        {
            m_length = length;
        }

        /// <summary>
        /// The length in seconds, from the WAV header's byte rate and data size.
        /// </summary>
        public float length
        {
            get { return m_length; }
        }

        /// <summary>
        /// Null when the bytes are not a RIFF WAVE file with a format and a data chunk.
        /// </summary>
        internal static AudioClip FromWav(byte[] wav)
        {
            if (wav.Length < 12 || Encoding.ASCII.GetString(wav, 0, 4) != "RIFF" ||
                Encoding.ASCII.GetString(wav, 8, 4) != "WAVE")
            {
                return null;
            }
            int byteRate = 0;
            for (int position = 12; position + 8 <= wav.Length;)
            {
                string chunkId = Encoding.ASCII.GetString(wav, position, 4);
                int chunkSize = BitConverter.ToInt32(wav, position + 4);
                if (chunkId == "fmt ")
                {
                    byteRate = BitConverter.ToInt32(wav, position + 16);
                }
                else if (chunkId == "data" && byteRate > 0)
                {
                    return new AudioClip((float)chunkSize / byteRate);
                }
                position += 8 + chunkSize + (chunkSize & 1);
            }
            return null;
        }
    }
}
