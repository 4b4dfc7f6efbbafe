/*
 * Shows one non-blocking dialog while the toy connection state is Disabled and closes it when the
 * state changes to anything else. The listener is added in Awake and removed in OnDestroy only if
 * the connection manager still exists. The stored dialog stops a repeated Disabled change from
 * opening a second one.
 */
using UnityEngine;

public class ToyAlerts : MonoBehaviour
{
	private Dialog m_connectionDisabledDialog;

	private void Awake()
	{
		var manager = SingletonBehaviour<ToyConnectionManager>.instance;
		manager.onConnectionStateChanged.AddListener(OnConnectionStateChanged);
	}

	private void OnDestroy()
	{
		if (SingletonBehaviour<ToyConnectionManager>.exists)
		{
			var manager = SingletonBehaviour<ToyConnectionManager>.instance;
			manager.onConnectionStateChanged.RemoveListener(OnConnectionStateChanged);
		}
	}

	private void OnConnectionStateChanged(
		ToyConnectionState currentState,
		ToyConnectionState previousState)
	{
		if (currentState == ToyConnectionState.Disabled)
		{
			// Create connection disabled dialog if one doesn't already exist.
			if (m_connectionDisabledDialog == null)
			{
				var dialog = SingletonBehaviour<DialogManager>.instance.
					GetNonBlockingDialogForShow();

				// If no dialog is available, nothing is shown or stored, so a later Disabled
				// change tries again.
				if (dialog == null)
				{
					return;
				}

				dialog.SetLocalizedText(
					"Common_ToyConnectionDisabledTitle",
					"Common_ToyConnectionDisabledMessage");
				dialog.Show();

				m_connectionDisabledDialog = dialog;
			}
		}
		else
		{
			// Close connection disabled dialog if currently active.
			if (m_connectionDisabledDialog != null)
			{
				m_connectionDisabledDialog.Close();
				m_connectionDisabledDialog = null;
			}
		}
	}

}
