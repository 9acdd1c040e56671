using System.Collections.Generic;
using UnityEngine;

public class DialogController : MonoBehaviour
{
	public static DialogController instance;

	// Prefabs (kept inactive), indexed by (int)DialogType; null where the scene has none.
	public Dialog[] baseDialogs;
	// The dialogs showing, the top one last.
	[HideInInspector]
	public List<Dialog> dialogs = new List<Dialog>();

	public Dialog current
	{
		get { return dialogs.Count > 0 ? dialogs[dialogs.Count - 1] : null; }
	}

	void Awake()
	{
		instance = this;
	}

	// A new, still hidden copy of the prefab; ShowDialog shows it.
	public Dialog GetDialog(DialogType type)
	{
		Dialog dialog = Instantiate(baseDialogs[(int)type]);
		dialog.transform.SetParent(transform, false);
		return dialog;
	}

	public void ShowDialog(DialogType type, DialogShow option)
	{
		ShowDialog(GetDialog(type), option);
	}

	public void ShowDialog(Dialog dialog, DialogShow option)
	{
		// REPLACE_CURRENT closes the dialog on top; the other modes keep it under the new one.
		if (option == DialogShow.REPLACE_CURRENT && current != null)
			current.Close();
		dialogs.Add(dialog);
		dialog.gameObject.SetActive(true);
	}

	// A null title keeps the prefab's own.
	public void ShowOkDialog(string title, string message, System.Action okAction, DialogShow option)
	{
		OkDialog dialog = (OkDialog)GetDialog(DialogType.Ok);
		if (title != null)
			dialog.titleText.text = title;
		dialog.messageText.text = message;
		dialog.okAction = okAction;
		ShowDialog(dialog, option);
	}
}
