using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Prepares a loaded scene, and undoes it before leaving; subclasses report when they are done.
/// </summary>
public abstract class SceneInitializer : MonoBehaviour
{
	private UnityAction m_onInitialized;
	private UnityAction m_onDeinitialized;

	public void Initialize(UnityAction onInitialized)
	{
		m_onInitialized = onInitialized;
		StartInitialization();
	}

	public void Deinitialize(UnityAction onDeinitialized)
	{
		m_onDeinitialized = onDeinitialized;
		StartDeinitialization();
	}

	protected abstract void StartInitialization();
	protected abstract void StartDeinitialization();

	protected void SetInitialized()
	{
		m_onInitialized.Invoke();
	}

	protected void SetDeinitialized()
	{
		m_onDeinitialized.Invoke();
	}
}
