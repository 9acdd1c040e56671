public static class LevelController
{
	// Set by a map level button.
	public static int selectedLevel;

	public static int GetCurrentLevel()
	{
		return selectedLevel > 0 ? selectedLevel : 1;
	}
}
