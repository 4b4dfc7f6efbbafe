/*
 * Controls whether an object can be tapped by switching its BoxCollider2D, a child particle system
 * and an optional glow flag together. There are three states: disabled, enabled, and suspended
 * while the toy connection is not free. Each frame, Update moves between enabled and suspended as
 * the connection's availability changes; only SetTappable enters or leaves the disabled state.
 * Every enable resets the object to disabled.
 */
using UnityEngine;
using UnityEngine.Serialization;

[RequireComponent(typeof(BoxCollider2D))]
public class StoryTappable : MonoBehaviour
{
	private enum TapState
	{
		Disabled,
		SuspendedDueToToyBusy,
		Enabled,
	}

	public Animator GlowController;

	private TapState m_tapState;

	private void OnEnable()
	{
		SetTapState(TapState.Disabled);
	}

	public void SetTappable(bool tappable)
	{
		if (tappable)
		{
			var connectionManager = SingletonBehaviour<ToyConnectionManager>.instance;
			if (connectionManager.isConnectionFree)
			{
				SetTapState(TapState.Enabled);
			}
			else
			{
				SetTapState(TapState.SuspendedDueToToyBusy);
			}
		}
		else
		{
			// Other enabled tappables are only suspended here, so Update re-enables them as soon
			// as the connection is free.
			SetTapState(TapState.Disabled);

			// Find StoryTappable's that may be enabled and ensure that they never
			// become tappable.
			var tappables = FindObjectsOfType<StoryTappable>();
			foreach (var other in tappables)
			{
				if (other != this &&
					other.m_tapState == TapState.Enabled)
				{
					other.SetTapState(TapState.SuspendedDueToToyBusy);
				}
			}
		}
	}

	private void Update()
	{
		var connectionManager = SingletonBehaviour<ToyConnectionManager>.instance;
		bool toyConnectionFree = connectionManager.isConnectionFree;

		if (m_tapState == TapState.SuspendedDueToToyBusy)
		{
			if (toyConnectionFree)
			{
				SetTapState(TapState.Enabled);
			}

			return;
		}

		if (m_tapState == TapState.Enabled &&
			!toyConnectionFree)
		{
			SetTapState(TapState.SuspendedDueToToyBusy);
		}
	}

	private void SetTapState(TapState state)
	{
		m_tapState = state;
		SetComponentsTappable(state == TapState.Enabled);
	}

	private void SetComponentsTappable(bool tappable)
	{
		var collider = GetComponent<BoxCollider2D>();
		collider.enabled = tappable;

		var ps = GetComponentInChildren<ParticleSystem>();
		// Play or Stop is called only when the running state differs from the wanted one, so
		// setting the same state again does not restart the effect.
		if (ps != null && (ps.isPlaying != tappable))
		{
			if (tappable)
			{
				ps.Play();
			}
			else
			{
				ps.Stop();
			}
		}

		if (GlowController != null)
		{
			GlowController.SetBool("Glow", tappable);
		}
	}
}
