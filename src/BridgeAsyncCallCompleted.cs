/// <summary>
/// Called with the host's answer once a bridge request finishes.
/// </summary>
public delegate void BridgeAsyncCallCompleted(BridgeAsyncCallResult result);
