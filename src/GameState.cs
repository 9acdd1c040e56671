public static class GameState
{
	public enum State
	{
		LOADING,
		READY,
		PLAYING,
	}

	public static State currentState;
	public static SimpleJSON.JSONNode LoadedLevelNode;
	// Chosen in the StartLevel dialog; TileRegion uses them up when the level starts.
	public static bool meteorUsed, transformBombUsed, extraBallUsed;

	public static void LoadNewLevel()
	{
		// READY comes only when TileRegion's start spells are done.
		currentState = State.LOADING;
		Utils.LoadLevelJson(LevelController.GetCurrentLevel());
	}
}
