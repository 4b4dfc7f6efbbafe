using UnityEngine.Events;

/// <summary>
/// Shows the blocking dialogs about the toy; each returns the dialog, or null when it is taken.
/// </summary>
public static class ToyDialogUtil
{
	public static Dialog ShowBusy(UnityAction onClosed)
	{
		return ShowBlocking("Common_ToyBusyTitle", "Common_ToyBusyMessage", onClosed);
	}

	/// <summary>
	/// Pressing the dialog's button runs the retry.
	/// </summary>
	public static Dialog ShowConnectionLost(UnityAction onRetry)
	{
		return ShowBlocking("Common_ToyConnectionLostTitle", "Common_ToyConnectionLostMessage", onRetry);
	}

	private static Dialog ShowBlocking(string titleKey, string messageKey, UnityAction onClosed)
	{
		var dialog = SingletonBehaviour<DialogManager>.instance.GetBlockingDialogForShow();
		if (dialog == null)
		{
			return null;
		}

		dialog.SetLocalizedText(titleKey, messageKey);
		dialog.Show(onClosed);
		return dialog;
	}
}
