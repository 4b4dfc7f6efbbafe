/// <summary>
/// Disconnected until the host reports a state.
/// </summary>
public enum ToyConnectionState
{
	Disconnected,
	Disabled,
	Unsupported,
	Connecting,
	Connected,
}
