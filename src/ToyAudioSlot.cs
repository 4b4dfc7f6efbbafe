/// <summary>
/// The toy's audio slots, numbered from 1.
/// </summary>
public enum ToyAudioSlot
{
	Slot1 = 1,
	Slot2 = 2,
	Slot3 = 3,
	Slot4 = 4,
}
