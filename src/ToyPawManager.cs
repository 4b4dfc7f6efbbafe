using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Relays the toy's paw presses and sets the paws' mode; kept across scene loads.
/// </summary>
public class ToyPawManager : SingletonBehaviour<ToyPawManager>
{
	private UnityEvent<ToyPawSide> m_onPawPressed = new UnityEvent<ToyPawSide>();

	public UnityEvent<ToyPawSide> onPawPressed
	{
		get { return m_onPawPressed; }
	}

	private void Awake()
	{
		DontDestroyOnLoad(gameObject);

		var bridge = NativeBridge.bridge;
		bridge.onRedPawPressed += () => m_onPawPressed.Invoke(ToyPawSide.Red);
		bridge.onBluePawPressed += () => m_onPawPressed.Invoke(ToyPawSide.Blue);
	}

	/// <summary>
	/// Runs onCompleted once the toy is in the mode; on any other result the connection-lost
	/// dialog shows, and its retry asks again.
	/// </summary>
	public void SetMode(ToyPawMode mode, UnityAction onCompleted)
	{
		NativeBridge.bridge.SetGameMode(
			mode == ToyPawMode.Game,
			result => {
				if (result == BridgeAsyncCallResult.Success)
				{
					onCompleted.Invoke();
				}
				else
				{
					ToyDialogUtil.ShowConnectionLost(() => { SetMode(mode, onCompleted); });
				}
			});
	}
}
