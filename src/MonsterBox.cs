using UnityEngine;

public class MonsterBox : Brick
{
	public int monsterIndex;

	// The monster takes the box's place in the same row.
	public void SpawnAMonster()
	{
		TileRegion.instance.SpawnMonster(transform.localPosition, monsterIndex, position);
	}
}
