using System.Collections;
using UnityEngine;

public static class Timer
{
	/// <summary>
	/// Runs the action after the delay, as a coroutine of the behaviour: it is dropped if the
	/// behaviour's object goes first.
	/// </summary>
	public static void Schedule(MonoBehaviour behaviour, float delay, System.Action action)
	{
		behaviour.StartCoroutine(IEWait(delay, action));
	}

	private static IEnumerator IEWait(float delay, System.Action action)
	{
		yield return new WaitForSeconds(delay);
		action();
	}
}
