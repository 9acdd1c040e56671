/// <summary>
/// Enumerations for the dialog system: how a dialog is shown against others, which dialog to open,
/// promotion kinds and reward kinds.
/// </summary>
public enum DialogShow
{
	DONT_SHOW_IF_OTHERS_SHOWING,
	REPLACE_CURRENT,
	STACK,
	SHOW_PREVIOUS,
	OVER_CURRENT,
}

public enum DialogType
{
	StartLevel,
	EndLevel,
	QuitGame,
	Pause,
	YesNo,
	Ok,
	Shop,
	SpellShop,
	LivesShop,
	QuitLevel,
	FreeSpell,
	InviteFriends,
	PromoteQuit,
}

public enum PromoteType
{
	QuitGame,
	Interstitial,
}

public enum RewardType
{
	None,
	RemoveAds,
	Currency,
}
