using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of every tile. position is its cell; a big brick (cellSize 2) is stored at its top-left
/// cell, and its transform.position is that cell's top-left corner.
/// </summary>
public class Brick : MonoBehaviour
{
	[HideInInspector]
	public Vector2 position;
	public int cellSize = 1;
	// Hits left; the prefab sets the starting count.
	public int hits = 1;
	// The sprite for each count of hits left, index hits - 1.
	public Sprite[] sprites;

	/// <summary>One hit; returns whether the tile broke.</summary>
	public virtual bool OnCollisWithBall(Vector3 ballPos, bool isDestroy = false)
	{
		Sound.instance.Play(Sound.Others.Hit);
		hits--;
		if (hits <= 0 || isDestroy)
		{
			ShowExplodeEffect();
			TileRegion.instance.RemoveTile(position);
			return true;
		}
		UpdateSprite();
		return false;
	}

	public Vector3 GetCenterPosition()
	{
		return transform.position + new Vector3(0.275f, -0.275f) * cellSize;
	}

	public void UpdateSprite()
	{
		Image image = GetComponent<Image>();
		if (image != null && sprites != null && sprites.Length > 0)
			image.sprite = sprites[System.Math.Clamp(hits, 1, sprites.Length) - 1];
	}

	public virtual void SpawnAItem()
	{
		TileRegion.instance.SpawnACoin(GetCenterPosition());
	}

	public void ShowExplodeEffect()
	{
		GameObject effect = Instantiate(MonoUtil.instance.brickExplosionEffect, GetCenterPosition(), Quaternion.identity);
		Destroy(effect, 1);
	}
}
