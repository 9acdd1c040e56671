/*
 * Puts a message on the panel and hides it after the given seconds through Timer; each call
 * schedules its own hide.
 */
using UnityEngine;
using UnityEngine.UI;

public class Toast : MonoBehaviour
{
	public static Toast instance;

	public GameObject panel;
	public Text messageText;

	void Awake()
	{
		instance = this;
	}

	public void ShowMessage(string text, float time)
	{
		messageText.text = text;
		panel.SetActive(true);
		Timer.Schedule(this, time, () => panel.SetActive(false));
	}
}
