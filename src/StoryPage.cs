using System.Collections;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Story page class flowing well with Unity events.
/// Semantic for EventActivator is onStarted.
/// Semantic for EventDeactivator is onCompleted.
/// </summary>
[DisallowMultipleComponent]
public class StoryPage : MonoBehaviour
{
	[SerializeField]
	private UnityEvent m_onStarted;

	[SerializeField]
	private UnityEvent m_onCompleted;

	private bool m_hasCompleted;

	public bool hasCompleted
	{
		get { return m_hasCompleted; }
	}

	public UnityEvent onStarted
	{
		get { return m_onStarted; }
	}

	public UnityEvent onCompleted
	{
		get { return m_onCompleted; }
	}

	private void OnEnable()
	{
		// Completion is reset on every enable, so revisiting a page makes it play and complete
		// again.
		m_hasCompleted = false;

		m_onStarted.Invoke();

		// Start polling until the page is finished.
		StartCoroutine(PollUntilCompleted());
	}

	private IEnumerator PollUntilCompleted()
	{
		var waitFrame = new WaitForEndOfFrame();

		// Wait for at least one frame before checking if page is completed because a dialog may
		// have just been triggered during the first frame.
		yield return waitFrame;

		while (!CheckCompleted())
		{
			yield return waitFrame;
		}

		m_hasCompleted = true;
		m_onCompleted.Invoke();
	}

	/// <summary>
	/// A page counts as complete once no dialog audio is playing and the app is not paused.
	/// </summary>
	private bool CheckCompleted()
	{
		return
			!SingletonBehaviour<AudioManager>.instance.isDialogPlaying &&
			!SingletonBehaviour<PauseManager>.instance.isPaused;
	}
}
