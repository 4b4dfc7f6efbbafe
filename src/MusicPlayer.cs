/*
 * Plays its assigned clip with its delay on AudioManager's music source whenever the object is
 * enabled.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour {
  [SerializeField] private AudioClip m_clip;
  [SerializeField] private float m_delay;

  private void OnEnable() {
    Play();
  }

  public void Play() {
    AudioManager audioManager = AudioManager.instance;
    audioManager.PlayMusic(m_clip, m_delay);
  }
}
