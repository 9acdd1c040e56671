using UnityEngine;

public class Key : Brick
{
	[HideInInspector]
	public int keyType;

	// Breaking a key opens every lock of its type.
	public override bool OnCollisWithBall(Vector3 ballPos, bool isDestroy = false)
	{
		bool broken = base.OnCollisWithBall(ballPos, isDestroy);
		if (broken)
			TileRegion.instance.RemoveLock(keyType);
		return broken;
	}
}
