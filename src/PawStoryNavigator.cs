/*
 * Turns toy paw presses into story page turns through the ButtonStoryNavigator: the blue paw asks
 * for forward and any other side asks for backward. A press only records a request, and Update
 * carries out at most one request per frame, so several presses within one frame collapse to the
 * last one.
 */
using UnityEngine;

public class PawStoryNavigator : MonoBehaviour
{
	/// <summary>
	/// Flag for page requests that happened during some frame so that they can be processed before
	/// the next frame.
	/// </summary>
	private enum PageRequest
	{
		None,
		Forward,
		Backward,
	}

	[SerializeField]
	private ButtonStoryNavigator m_buttonNavigator;

	private PageRequest m_pageRequest;

	private void Start()
	{
		if (m_buttonNavigator == null)
		{
			m_buttonNavigator = GetComponent<ButtonStoryNavigator>();
		}

		var toyPawManager = SingletonBehaviour<ToyPawManager>.instance;
		toyPawManager.onPawPressed.AddListener(OnPawPressed);
	}

	private void OnDestroy()
	{
		if (SingletonBehaviour<ToyPawManager>.exists)
		{
			var toyPawManager = SingletonBehaviour<ToyPawManager>.instance;
			toyPawManager.onPawPressed.RemoveListener(OnPawPressed);
		}
	}

	private void Update()
	{
		if (m_pageRequest == PageRequest.None)
		{
			return;
		}

		if (m_pageRequest == PageRequest.Forward)
		{
			m_buttonNavigator.TryPageForward();
		}
		else
		{
			m_buttonNavigator.TryPageBackward();
		}

		// The request is cleared even when the attempt fails, so a refused press is dropped and
		// not retried.
		m_pageRequest = PageRequest.None;
	}

	private void OnPawPressed(ToyPawSide side)
	{
		if (side == ToyPawSide.Blue)
		{
			m_pageRequest = PageRequest.Forward;
		}
		else
		{
			m_pageRequest = PageRequest.Backward;
		}
	}
}
