/// <summary>
/// The host's answer to a bridge request; any text other than an exact name is Unexpected.
/// </summary>
public enum BridgeAsyncCallResult
{
	Success,
	Unexpected,
}
