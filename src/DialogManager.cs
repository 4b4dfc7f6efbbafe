using UnityEngine;

/// <summary>
/// Holds the scene's one blocking and one non-blocking dialog.
/// </summary>
public class DialogManager : SingletonBehaviour<DialogManager>
{
	[SerializeField]
	private Dialog m_blockingDialog;

	[SerializeField]
	private Dialog m_nonBlockingDialog;

	public bool isBlockingDialogActive
	{
		get { return m_blockingDialog.isShowing; }
	}

	/// <summary>
	/// Null while the blocking dialog is showing already.
	/// </summary>
	public Dialog GetBlockingDialogForShow()
	{
		return GetDialogForShow(m_blockingDialog);
	}

	public Dialog GetNonBlockingDialogForShow()
	{
		return GetDialogForShow(m_nonBlockingDialog);
	}

	private static Dialog GetDialogForShow(Dialog dialog)
	{
		return dialog.isShowing ? null : dialog;
	}
}
