/*
 * A Normal rock only plays a hit sound and returns false. Bottom, Left and Right rocks hand the
 * hit to Brick only when the ball lies past a 0.275 offset from the rock; otherwise they return
 * false.
 */
using UnityEngine;

public class Rock : Brick {
	public RockType type;

	public enum RockType
	{
		Normal,
		Bottom,
		Left,
		Right
	}

	public override bool OnCollisWithBall(Vector3 ballPos, bool isDestroy)
	{
		if (type == RockType.Normal)
		{
			Sound.instance.Play(Sound.Others.Hit);

			return false;
		}
		else if (type == RockType.Bottom)
		{
			if (ballPos.y > transform.position.y - 0.275f)
				return base.OnCollisWithBall(ballPos, isDestroy);
		}
		else if (type == RockType.Left)
		{
			if (ballPos.x > transform.position.x + 0.275f)
				return base.OnCollisWithBall(ballPos, isDestroy);
		}
		else if (type == RockType.Right)
		{
			if (ballPos.x < transform.position.x + 0.275f)
				return base.OnCollisWithBall(ballPos, isDestroy);
		}

		return false;
	}
}
