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
			ShowSpellShop();
		}
	}
}
