using UnityEngine;

/// <summary>
/// Gives a script one shared live instance: the one found in the scene, else one made on a new
/// object named after the type.
/// </summary>
public abstract class SingletonBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T ms_instance;

	public static T instance
	{
		get
		{
			if (ms_instance == null)
			{
				ms_instance = FindObjectOfType<T>();
			}
			if (ms_instance == null)
			{
				ms_instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return ms_instance;
		}
	}

	/// <summary>
	/// Whether a live instance is there; none is made.
	/// </summary>
	public static bool exists
	{
		get { return ms_instance != null || FindObjectOfType<T>() != null; }
	}

	protected virtual void OnDestroy()
	{
		if (ms_instance == this)
		{
			ms_instance = null;
		}
	}
}
