using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Follows the host's reports of the toy connection; kept across scene loads.
/// </summary>
public class ToyConnectionManager : SingletonBehaviour<ToyConnectionManager>
{
	private ToyConnectionState m_connectionState;

	/// <summary>
	/// Raised with the current state, then the previous one.
	/// </summary>
	private UnityEvent<ToyConnectionState, ToyConnectionState> m_onConnectionStateChanged =
		new UnityEvent<ToyConnectionState, ToyConnectionState>();

	public ToyConnectionState connectionState
	{
		get { return m_connectionState; }
	}

	public UnityEvent<ToyConnectionState, ToyConnectionState> onConnectionStateChanged
	{
		get { return m_onConnectionStateChanged; }
	}

	/// <summary>
	/// Connected, with no bridge call in progress.
	/// </summary>
	public bool isConnectionFree
	{
		get
		{
			return m_connectionState == ToyConnectionState.Connected &&
				!NativeBridge.bridge.IsAsyncCallInProgress();
		}
	}

	private void Awake()
	{
		DontDestroyOnLoad(gameObject);

		var bridge = NativeBridge.bridge;
		bridge.onBluetoothDisabled += () => SetConnectionState(ToyConnectionState.Disabled);
		bridge.onBluetoothUnsupported += () => SetConnectionState(ToyConnectionState.Unsupported);
		bridge.onConnecting += () => SetConnectionState(ToyConnectionState.Connecting);
		bridge.onConnected += () => SetConnectionState(ToyConnectionState.Connected);
	}

	private void SetConnectionState(ToyConnectionState state)
	{
		if (state == m_connectionState)
		{
			return;
		}

		var previousState = m_connectionState;
		m_connectionState = state;
		m_onConnectionStateChanged.Invoke(state, previousState);
	}
}
