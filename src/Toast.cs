using UnityEngine;
using UnityEngine.UI;

public class Toast : MonoBehaviour
{
	public static Toast instance;

	public GameObject panel;
	public Text messageText;

	// Counts the messages shown, so an earlier message's timer cannot hide a later one.
	private int shownCount;

	void Awake()
	{
		instance = this;
	}

	public void ShowMessage(string text, float time)
	{
		int shown = ++shownCount;
		messageText.text = text;
		panel.SetActive(true);
		Timer.Schedule(this, time, () =>
		{
			if (shown == shownCount)
				panel.SetActive(false);
		});
	}
}
