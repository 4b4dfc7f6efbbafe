/// <summary>
/// Which paw was pressed, as ToyPawManager relays it from the bridge.
/// </summary>
public enum ToyPawSide
{
	Red,
	Blue,
}
