/*
 * Runs toy audio slot uploads and playback through the native bridge. If an async call is already
 * running, it shows a busy dialog and passes it a callback that repeats the request, and Update
 * closes that dialog once the bridge is idle. A failed result shows a connection-lost dialog whose
 * callback repeats the same request. The caller's callback runs only on success.
 */
using UnityEngine;
using UnityEngine.Events;

public class ToyAudioSlotManager : SingletonBehaviour<ToyAudioSlotManager>
{
	private Dialog m_busyDialog;

	public void UploadToSlot(byte[] data, ToyAudioSlot slot, UnityAction doneCallback)
	{
		var bridge = NativeBridge.bridge;

		if (bridge.IsAsyncCallInProgress())
		{
			// Only the latest busy dialog is stored; a second busy request replaces the field.
			m_busyDialog = ToyDialogUtil.ShowBusy(() => { UploadToSlot(data, slot, doneCallback); });
		}
		else
		{
			bridge.WriteAudioToSlot(
				data,
				(int)slot,
				result => {
					if (result == BridgeAsyncCallResult.Success)
					{
						doneCallback.Invoke();
					}
					else
					{
						ToyDialogUtil.ShowConnectionLost(() =>
						{
							UploadToSlot(data, slot, doneCallback);
						});
					}
				});
		}
	}

	public void PlayFromSlot(ToyAudioSlot slot, UnityAction startedCallback)
	{
		var bridge = NativeBridge.bridge;

		if (bridge.IsAsyncCallInProgress())
		{
			m_busyDialog = ToyDialogUtil.ShowBusy(() => { PlayFromSlot(slot, startedCallback); });
		}
		else
		{
			bridge.PlayAudioFromSlot(
				(int)slot,
				result => {
					if (result == BridgeAsyncCallResult.Success)
					{
						startedCallback.Invoke();
					}
					else
					{
						ToyDialogUtil.ShowConnectionLost(() =>
						{
							PlayFromSlot(slot, startedCallback);
						});
					}
				});
		}
	}

	private void Update()
	{
		if (m_busyDialog != null)
		{
			var bridge = NativeBridge.bridge;

			if (!bridge.IsAsyncCallInProgress())
			{
				m_busyDialog.Close();
				m_busyDialog = null;
			}
		}
	}
}
