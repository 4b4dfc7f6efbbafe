/*
 * Drives story paging from two UI buttons and offers the same paging to other input through
 * TryPageForward and TryPageBackward. The buttons are hidden as soon as a page turn starts and
 * come back only when the story reports that its current page has completed; each button then
 * shows only if paging in its direction is possible. A page turn is refused while a native async
 * call is running. In that case a single busy dialog is shown, and Update closes it once the call
 * ends. A page turn is also refused when the toy is not connected.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ButtonStoryNavigator : MonoBehaviour
{
	[SerializeField]
	private Button m_previousPageButton;

	[SerializeField]
	private Button m_nextPageButton;

	private Story m_story;
	private Dialog m_busyDialog;

	/// <summary>
	/// Returns true only when the request reached OnNextPage; that call can still stop at the busy
	/// or connection checks without turning the page.
	/// </summary>
	public bool TryPageForward()
	{
		if (m_story.CanPageForward() &&
			!SingletonBehaviour<DialogManager>.instance.isBlockingDialogActive)
		{
			OnNextPage();
			return true;
		}
		return false;
	}

	public bool TryPageBackward()
	{
		if (m_story.CanPageBackward() &&
			!SingletonBehaviour<DialogManager>.instance.isBlockingDialogActive)
		{
			OnPreviousPage();
			return true;
		}
		return false;
	}

	private void Start()
	{
		m_story = FindObjectOfType<Story>();

		m_story.onPageCompleted.AddListener(OnPageCompleted);
		m_nextPageButton.onClick.AddListener(OnNextPage);
		m_previousPageButton.onClick.AddListener(OnPreviousPage);

		// Both buttons start hidden until the first page reports completion.
		HidePageButtons();
	}

	private void OnDestroy()
	{
		if (m_story != null)
		{
			m_story.onPageCompleted.RemoveListener(OnPageCompleted);
		}

		if (m_nextPageButton != null)
		{
			m_nextPageButton.onClick.RemoveListener(OnNextPage);
		}

		if (m_previousPageButton != null)
		{
			m_previousPageButton.onClick.RemoveListener(OnPreviousPage);
		}
	}

	private void OnPageCompleted()
	{
		ShowPageButtons();
	}

	private void OnNextPage()
	{
		if (NativeBridge.bridge.IsAsyncCallInProgress())
		{
			// Only one busy dialog is kept, so repeated presses while it is open do nothing.
			if (m_busyDialog != null)
			{
				return;
			}

			m_busyDialog = ToyDialogUtil.ShowBusy(OnNextPage);
			return;
		}

		if (!ConfirmConnection())
		{
			return;
		}

		m_story.PageForward();

		HidePageButtons();
	}

	private void OnPreviousPage()
	{
		if (NativeBridge.bridge.IsAsyncCallInProgress())
		{
			if (m_busyDialog != null)
			{
				return;
			}

			m_busyDialog = ToyDialogUtil.ShowBusy(OnPreviousPage);
			return;
		}

		if (!ConfirmConnection())
		{
			return;
		}

		m_story.PageBackward();

		HidePageButtons();
	}

	private void HidePageButtons()
	{
		m_nextPageButton.gameObject.SetActive(false);
		m_previousPageButton.gameObject.SetActive(false);
	}

	private void ShowPageButtons()
	{
		m_nextPageButton.gameObject.SetActive(m_story.CanPageForward());
		m_previousPageButton.gameObject.SetActive(m_story.CanPageBackward());
	}

	private bool ConfirmConnection()
	{
		var manager = SingletonBehaviour<ToyConnectionManager>.instance;

		if (manager.connectionState == ToyConnectionState.Connected)
		{
			return true;
		}

		// The dialog's callback only checks the connection again; it does not repeat the page
		// turn.
		ToyDialogUtil.ShowConnectionLost(() => { ConfirmConnection(); });
		return false;
	}

	private void Update()
	{
		if (m_busyDialog != null)
		{
			var bridge = NativeBridge.bridge;

			if (!bridge.IsAsyncCallInProgress())
			{
				m_busyDialog.Close();
				m_busyDialog = null;
			}
		}
	}
}
