using UnityEngine;

public class MainController : MonoBehaviour
{
	public static MainController instance;

	void Awake()
	{
		instance = this;
	}

	// Back to READY, so the next ball can be aimed and launched.
	public void TurnReadyState()
	{
		GameState.currentState = GameState.State.READY;
	}
}
