/*
 * On OK, the optional okAction runs first, then the dialog closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class OkDialog : Dialog
{
	public Text titleText, messageText;
	[HideInInspector]
	public System.Action okAction;

	public void OnOkClick()
	{
		if (okAction != null)
			okAction();
		Close();
	}
}
