public class StartLevelDialog : Dialog
{
	public StartSpell[] spells;

	// The flags are all TileRegion.UseSpells reads; it takes the charges when the level starts.
	public void OnPlayClick()
	{
		GameState.meteorUsed = IsChecked(Spell.SpellType.Meteor);
		GameState.transformBombUsed = IsChecked(Spell.SpellType.TransformBomb);
		GameState.extraBallUsed = IsChecked(Spell.SpellType.ExtraBall);
		Sound.instance.PlayButton(Sound.Button.Default);
		CUtils.LoadScene(2, true);
	}

	private bool IsChecked(Spell.SpellType type)
	{
		foreach (StartSpell spell in spells)
		{
			if (spell.type == type)
				return spell.isChecked;
		}
		return false;
	}
}
