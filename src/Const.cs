public class Const
{
	public enum ItemType
	{
		Copper,
		Silver,
		Gold,
		CannonBullet,
		Shooter,
		Slow,
		X3,
		Magnet,
	}

	// The order is the level file's "type" and the index of TileRegion.questIconSprites.
	public enum LevelType
	{
		Quest,
		Rescue,
		Defeat,
		Boss,
	}
}
