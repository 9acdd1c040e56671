using UnityEngine;

public class Lock : Brick
{
	[HideInInspector]
	public int lockType;

	// Only its key opens it: a ball just knocks.
	public override bool OnCollisWithBall(Vector3 ballPos, bool isDestroy = false)
	{
		Sound.instance.Play(Sound.Others.Hit);
		return false;
	}
}
