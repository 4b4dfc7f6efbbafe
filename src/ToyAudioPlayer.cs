/*
 * Plays its configured toy audio slot through the slot manager and ignores the start callback.
 */
using UnityEngine;

public class ToyAudioPlayer : MonoBehaviour
{
	[SerializeField]
	private ToyAudioSlot m_slot;

	public void Play()
	{
		var manager = SingletonBehaviour<ToyAudioSlotManager>.instance;
		manager.PlayFromSlot(m_slot, () => {});
	}
}
