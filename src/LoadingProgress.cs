/*
 * Shows the loading panel, then hides it after the given seconds through Timer; Awake publishes
 * the object as instance.
 */
using UnityEngine;

public class LoadingProgress : MonoBehaviour
{
	public static LoadingProgress instance;

	public GameObject panel;

	void Awake()
	{
		instance = this;
	}

	public void ShowProgress(float time)
	{
		panel.SetActive(true);
		Timer.Schedule(this, time, () => panel.SetActive(false));
	}
}
