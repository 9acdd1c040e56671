/*
 * Base of each dialog. Close takes it off DialogController's stack, destroys it, then runs the
 * closing callback.
 */
using UnityEngine;

public class Dialog : MonoBehaviour
{
	public DialogType dialogType;
	public System.Action onDialogCompleteClosed;

	public virtual void Close()
	{
		DialogController.instance.dialogs.Remove(this);
		Destroy(gameObject);
		if (onDialogCompleteClosed != null)
			onDialogCompleteClosed();
	}
}
