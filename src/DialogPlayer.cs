/*
 * Plays a localized dialog clip through AudioManager each time the object is enabled. The clip is
 * loaded on first enable and reused afterwards.
 */
using UnityEngine;

public class DialogPlayer : MonoBehaviour {
  [SerializeField] private string m_localizedAudioClipPath;
  [SerializeField] private float m_delay;

  private AudioClip m_clip;

  private void OnEnable() {
    // If the resource is not found, m_clip stays null and the lookup is retried on the next
    // enable.
    if (m_clip == null) {
      LoadClip();
    }
    Play();
  }

  public void Play() {
    AudioManager audioManager = AudioManager.instance;
    audioManager.PlayDialog(m_clip, m_delay);
  }

  private void LoadClip() {
    LocalizationManager localizationManager = LocalizationManager.instance;
    m_clip = localizationManager.LoadLocalizedResource<AudioClip>(m_localizedAudioClipPath);
  }
}
