using UnityEngine;

/// <summary>
/// This class allows the developer to attach multiple sprites to a sprite renderer attached to the
/// same game object and choose which sprite to display based on the current system language.
/// </summary>
public class SpriteLocalizer : MonoBehaviour
{
	/// <summary>
	/// Mapping from system language to sprite.
	/// </summary>
	[System.Serializable]
	private struct LocalizedSprite
	{
		[SerializeField]
		public SystemLanguage language;

		[SerializeField]
		public Sprite sprite;
	}

	[Tooltip("Defaults to component on the game object.")]
	[SerializeField]
	private SpriteRenderer m_spriteRenderer;

	[SerializeField]
	private LocalizedSprite[] m_localizedSprites;

	private Sprite m_defaultSprite;

	public void Localize()
	{
		var sprite = FindImageForLanguage(Application.systemLanguage);
		m_spriteRenderer.sprite = sprite;
	}

	private void Start()
	{
		if (m_spriteRenderer == null)
		{
			m_spriteRenderer = GetComponent<SpriteRenderer>();
		}

		// The sprite set on the renderer at start is the fallback for languages with no entry; it
		// must be captured before Localize replaces it.
		m_defaultSprite = m_spriteRenderer.sprite;

		// Initialize to the right text.
		Localize();
	}

	private Sprite FindImageForLanguage(SystemLanguage language)
	{
		// The first entry for a language wins if the array lists it more than once.
		foreach (var item in m_localizedSprites)
		{
			if (item.language == language)
			{
				return item.sprite;
			}
		}

		return m_defaultSprite;
	}
}
