/*
 * Plays a random trigger on its Animator and passes animation callbacks on as serialized
 * UnityEvents. Start collects every Trigger-type parameter once. Play then picks one of them, and
 * it does nothing if there is no Animator or no triggers were found.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class RandomAnimationPlayer : MonoBehaviour
{
	private Animator m_animController;
	private List<AnimatorControllerParameter> m_triggers;

	[SerializeField]
	private UnityEvent m_onAnimationCompleted;

	[SerializeField]
	private UnityEvent m_onCustomOffsetTrigger;

	public UnityEvent onAnimationCompleted
	{
		get
		{
			return m_onAnimationCompleted;
		}
	}

	public UnityEvent onCustomOffsetTrigger
	{
		get
		{
			return m_onCustomOffsetTrigger;
		}
	}

	// Use this for initialization
	private void Start()
	{
		m_animController = GetComponent<Animator>();
		m_triggers = new List<AnimatorControllerParameter>();

		if (m_animController != null)
		{
			foreach (var param in m_animController.parameters)
			{
				if (param.type == AnimatorControllerParameterType.Trigger)
				{
					m_triggers.Add(param);
				}
			}
		}
	}

	public void Play()
	{
		if (m_animController != null && m_triggers.Count > 0)
		{
			// With int bounds, Random.Range excludes the upper bound, so with 3 triggers the index
			// is 0, 1 or 2.
			int randomIndex = Random.Range(0, m_triggers.Count);
			m_animController.SetTrigger(m_triggers[randomIndex].name);
		}
	}

	public void OnAnimationCompleted()
	{
		m_onAnimationCompleted.Invoke();
	}

	public void OnCustomOffsetTrigger()
	{
		m_onCustomOffsetTrigger.Invoke();
	}
}
