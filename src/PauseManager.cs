using UnityEngine;

/// <summary>
/// Follows the app going to the background and back, pausing and resuming all audio.
/// </summary>
public class PauseManager : SingletonBehaviour<PauseManager>
{
	private bool m_isPaused;

	public bool isPaused
	{
		get { return m_isPaused; }
	}

	private void OnApplicationPause(bool paused)
	{
		m_isPaused = paused;

		if (!SingletonBehaviour<AudioManager>.exists)
		{
			return;
		}

		if (paused)
		{
			AudioManager.instance.PauseAll();
		}
		else
		{
			AudioManager.instance.UnPauseAll();
		}
	}
}
