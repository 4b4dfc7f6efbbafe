/*
 * Sets a UI Text to the localized string for its key. This happens on Start, whenever the key is
 * assigned, and for all instances at once through LocalizeAll, which only finds active objects.
 * Without a Text, nothing is changed.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextLocalizer : MonoBehaviour
{
	[SerializeField]
	private Text m_text;

	[SerializeField]
	private string m_textKey;

	public static void LocalizeAll()
	{
		var localizers = FindObjectsOfType<TextLocalizer>();

		foreach (var localizer in localizers)
		{
			localizer.Localize();
		}
	}

	public string textKey
	{
		get
		{
			return m_textKey;
		}

		set
		{
			m_textKey = value;
			Localize();
		}
	}

	public void Localize()
	{
		if (m_text != null)
		{
			var manager = LocalizationManager.instance;
			string text = manager.GetTextForKey(m_textKey);
			m_text.text = text;
		}
	}

	private void Start()
	{
		if (m_text == null)
		{
			m_text = GetComponent<Text>();
		}

		// Initialize to the right text.
		Localize();
	}
}
