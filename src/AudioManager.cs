/*
 * Plays dialog, music and sound effects on AudioSources set in the inspector: one source each for
 * dialog and music, and a pool of sources for effects. PlaySfx picks a pool source through
 * GetTrackToUse and records its start time in a parallel list, which IndexOfOldest reads when
 * every source is busy. That list is built in Start, so PlaySfx and StopAllSfx need Start to have
 * run first. Stop, pause and unpause act on all three groups together.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : SingletonBehaviour<AudioManager> {
  [SerializeField] private AudioSource m_dialogSource;
  [SerializeField] private AudioSource m_musicSource;
  [SerializeField] private List<AudioSource> m_sfxSources;

  /// <summary>
  /// Holds one start time per effect source, at the same index as m_sfxSources. A value of 0 means
  /// the source is stopped or was never used.
  /// </summary>
  private List<float> m_sfxStartedTimes;

  private void Start() {
    m_sfxStartedTimes = CreateSfxStartedTimes(m_sfxSources.Count);
  }

  protected override void OnDestroy() {
    StopAll();
    base.OnDestroy();
  }

  public bool isDialogPlaying {
    get { return m_dialogSource.isPlaying; }
  }

  public void PlayDialog(AudioClip clip, float delay = 0f) {
    PlayClipOnSource(m_dialogSource, clip, delay);
  }

  public void StopDialog() {
    StopAndClearSource(m_dialogSource);
  }

  public void PlayMusic(AudioClip clip, float delay = 0f) {
    PlayClipOnSource(m_musicSource, clip, delay);
  }

  public void StopMusic() {
    StopAndClearSource(m_musicSource);
  }

  public void PlaySfx(AudioClip clip, float delay = 0f) {
    int trackToUse = GetTrackToUse(m_sfxSources, m_sfxStartedTimes);
    PlayClipOnSource(m_sfxSources[trackToUse], clip, delay);
    // The time is recorded after play starts, so a later steal by IndexOfOldest treats this source
    // as the newest.
    m_sfxStartedTimes[trackToUse] = Time.time;
  }

  public void StopAllSfx() {
    int sourceCount = m_sfxSources.Count;
    for (int sourceIndex = 0; sourceIndex < sourceCount; sourceIndex++) {
      StopAndClearSource(m_sfxSources[sourceIndex]);
      // Resetting the time to 0 makes stopped sources rank as oldest when a busy pool is stolen
      // from.
      m_sfxStartedTimes[sourceIndex] = 0f;
    }
  }

  public void StopAll() {
    StopDialog();
    StopMusic();
    StopAllSfx();
  }

  public void PauseAll() {
    m_dialogSource.Pause();
    m_musicSource.Pause();

    foreach (AudioSource source in m_sfxSources) {
      source.Pause();
    }
  }

  public void UnPauseAll() {
    m_dialogSource.UnPause();
    m_musicSource.UnPause();

    foreach (AudioSource source in m_sfxSources) {
      source.UnPause();
    }
  }

  /// <summary>
  /// Playback starts once the delay has passed.
  /// </summary>
  private static void PlayClipOnSource(AudioSource source, AudioClip clip, float delay) {
    source.clip = clip;
    source.PlayDelayed(delay);
  }

  private static void StopAndClearSource(AudioSource source) {
    // Unity's overloaded null means a source that is unassigned or already destroyed is skipped
    // here.
    if (source == null) {
      return;
    }
    source.Stop();
    source.clip = null;
  }

  private static List<float> CreateSfxStartedTimes(int sfxSourcesCount) {
    List<float> times = new List<float>(sfxSourcesCount);
    for (int index = 0; index < sfxSourcesCount; index += 1) {
      times.Add(0f);
    }
    return times;
  }

  /// <summary>
  /// Returns the first idle source from index 1 up, and falls back on the oldest start time when
  /// all are busy. That fallback can return 0: with times [0, 5.0, 3.2] and sources 1 and 2
  /// playing, index 0 wins. With one source the loop is empty and the result is 0; with none,
  /// IndexOfOldest throws.
  /// </summary>
  private static int GetTrackToUse(List<AudioSource> sources, List<float> startedTimes) {
    int sourceCount = sources.Count;

    // Skip track 0; it's special.
    for (int sourceIndex = 1; sourceIndex < sourceCount; sourceIndex += 1) {
      AudioSource source = sources[sourceIndex];
      if (!source.isPlaying) {
        return sourceIndex;
      }
    }

    // All tracks are busy. Return the oldest one.
    return IndexOfOldest(startedTimes);
  }

  /// <summary>
  /// The strict less-than sends ties to the lowest index, so [2.0, 1.5, 1.5] gives 1. An empty list
  /// throws on times[0].
  /// </summary>
  private static int IndexOfOldest(List<float> times) {
    int count = times.Count;
    int indexOfOldest = 0;
    float oldestStartTime = times[0];
    for (int timeIndex = 1; timeIndex < count; timeIndex += 1) {
      float time = times[timeIndex];
      if (time < oldestStartTime) {
        oldestStartTime = time;
        indexOfOldest = timeIndex;
      }
    }
    return indexOfOldest;
  }
}
