using UnityEngine;

public class Gift : Brick
{
	// Drops a random pickup instead of a coin.
	public override void SpawnAItem()
	{
		Item[] prefabs = MonoUtil.instance.itemPrefabs;
		Item item = Instantiate(prefabs[Random.Range(0, prefabs.Length)]);
		item.transform.SetParent(TileRegion.instance.ballRegion);
		item.transform.localScale = Vector3.one;
		item.transform.position = GetCenterPosition();
	}
}
