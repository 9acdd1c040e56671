public class BallSpell : Spell
{
	/// <summary>
	/// Selects this spell for the balls while charges remain, deselects it when checked, and opens
	/// the shop when no charge is left.
	/// </summary>
	public void OnClick()
	{
		if (isChecked)
		{
			TileRegion.instance.SelectBallSpell(null);
		}
		else if (Utils.GetSpellRemain(type) > 0)
		{
			TileRegion.instance.SelectBallSpell(this);
		}
		else
		{
			SpellShopDialog dialog = (SpellShopDialog)DialogController.instance.GetDialog(DialogType.SpellShop);
			dialog.onDialogCompleteClosed += UpdateCheckState;
			dialog.SetType(type);
			dialog.onWatchVideo += WatchVideo;
			DialogController.instance.ShowDialog(dialog, DialogShow.OVER_CURRENT);
			Sound.instance.PlayButton(Sound.Button.Default);
		}
	}
}
