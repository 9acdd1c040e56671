public static class LivesController
{
	public static int GetBalance()
	{
		return CPlayerPrefs.GetInt("lives", 5);
	}

	public static void DebitBalance()
	{
		// Never below zero.
		CPlayerPrefs.SetInt("lives", System.Math.Max(0, GetBalance() - 1));
	}
}
