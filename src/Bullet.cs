using UnityEngine;

/// <summary>
/// A paddle shot: rises and hits the tile in its cell as a ball does, or leaves at the top.
/// </summary>
public class Bullet : MonoBehaviour
{
	public float speed = 10;

	void Update()
	{
		transform.position += Vector3.up * speed * Time.deltaTime;
		TileRegion region = TileRegion.instance;
		Brick tile = region.GetTile(region.GetLocalPosition(transform.position));
		if (tile != null)
		{
			tile.OnCollisWithBall(transform.position);
			Destroy(gameObject);
		}
		else if (transform.position.y > region.transform.position.y)
		{
			Destroy(gameObject);
		}
	}
}
