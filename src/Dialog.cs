using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// A dialog view with a localized title and message and one button, which closes it.
/// </summary>
public class Dialog : MonoBehaviour
{
	[SerializeField]
	private TextLocalizer m_titleLocalizer;

	[SerializeField]
	private TextLocalizer m_messageLocalizer;

	[SerializeField]
	private Button m_button;

	private UnityAction m_onClosed;

	public bool isShowing
	{
		get { return gameObject.activeSelf; }
	}

	private void Awake()
	{
		m_button.onClick.AddListener(Close);
	}

	public void SetLocalizedText(string titleKey, string messageKey)
	{
		m_titleLocalizer.textKey = titleKey;
		m_messageLocalizer.textKey = messageKey;
	}

	public void Show(UnityAction onClosed = null)
	{
		m_onClosed = onClosed;
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Runs the callback given to Show once; the callback is cleared before it runs, so it may
	/// show the dialog again.
	/// </summary>
	public void Close()
	{
		gameObject.SetActive(false);

		UnityAction onClosed = m_onClosed;
		m_onClosed = null;
		if (onClosed != null)
		{
			onClosed.Invoke();
		}
	}
}
