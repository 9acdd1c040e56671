/// <summary>
/// Reads the lives stored under "lives" (fallback argument 5) and debits one per call.
/// </summary>
public static class LivesController
{
	public static int GetBalance()
	{
		return CPlayerPrefs.GetInt("lives", 5);
	}

	public static void DebitBalance()
	{
		CPlayerPrefs.SetInt("lives", GetBalance() - 1);
	}
}
