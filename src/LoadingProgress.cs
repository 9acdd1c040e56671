using UnityEngine;

public class LoadingProgress : MonoBehaviour
{
	public static LoadingProgress instance;

	public GameObject panel;

	// Counts the calls, so an earlier call's timer cannot hide the panel of a later one.
	private int shownCount;

	void Awake()
	{
		instance = this;
	}

	public void ShowProgress(float time)
	{
		int shown = ++shownCount;
		panel.SetActive(true);
		Timer.Schedule(this, time, () =>
		{
			if (shown == shownCount)
				panel.SetActive(false);
		});
	}
}
