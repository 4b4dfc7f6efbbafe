using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Lives in the entry scene and is kept across loads: initializes each loaded scene, and on system
/// back deinitializes it and goes back to the host app.
/// </summary>
public class EntrySceneLoader : MonoBehaviour
{
	[SerializeField]
	private UnityEvent m_onLoadedSceneInitialized;

	private SceneInitializer m_sceneInitializer;

	public UnityEvent onLoadedSceneInitialized
	{
		get { return m_onLoadedSceneInitialized; }
	}

	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
		NativeBridge.bridge.onSystemBackPressed += OnSystemBackPressed;
	}

	private void OnLevelWasLoaded(int level)
	{
		// A scene with no initializer counts as initialized at once.
		m_sceneInitializer = FindObjectOfType<SceneInitializer>();
		if (m_sceneInitializer == null)
		{
			m_onLoadedSceneInitialized.Invoke();
			return;
		}

		m_sceneInitializer.Initialize(m_onLoadedSceneInitialized.Invoke);
	}

	private void OnSystemBackPressed()
	{
		var bridge = NativeBridge.bridge;
		if (m_sceneInitializer == null)
		{
			bridge.DismissUnity();
			return;
		}

		m_sceneInitializer.Deinitialize(bridge.DismissUnity);
	}
}
