using UnityEngine;

/// <summary>
/// Moves in short steps, testing the x and the y move apart: a wall, the top of the board, a tile,
/// a monster or a boss ahead on that axis reflects that component. The paddle sends it back up or,
/// with the magnet, holds it; below the paddle it is lost.
/// </summary>
public class Ball : MonoBehaviour
{
	// Longest step, well under a cell (0.55), so no frame carries the ball through a tile.
	private const float MAX_STEP = 0.1f;
	// sin and cos of 15 degrees: the paddle never sends the ball flatter than that.
	private const float MIN_SIN = 0.259f, MIN_COS = 0.966f;

	public float speed = 8;
	public float radius = 0.12f;
	public event System.Action<Ball> onBallDestroyed;
	[HideInInspector]
	public Spell.SpellType type = Spell.SpellType.None;

	private Vector3 direct;
	private bool moving, slowed;

	public void StartMoving(Vector3 direction)
	{
		direct = direction.normalized;
		moving = true;
	}

	// A ball held by the magnet goes on, upward.
	public void ContinueMoving()
	{
		direct.y = Mathf.Abs(direct.y);
		moving = true;
	}

	public void OnSlowRegionHide()
	{
		slowed = false;
	}

	public void ChangeType(Spell.SpellType newType)
	{
		type = newType;
	}

	void Update()
	{
		if (!moving)
			return;
		if (TileRegion.instance.slowRegionEffect.activeSelf)
			slowed = true;
		float distance = speed * (slowed ? 0.5f : 1) * Time.deltaTime;
		int steps = (int)System.Math.Ceiling(distance / MAX_STEP);
		for (int i = 0; i < steps && moving; i++)
			Step(distance / steps);
	}

	void Step(float distance)
	{
		Vector3 pos = transform.position;
		RectTransform leftWall = PlayerControll.instance.leftWall, rightWall = PlayerControll.instance.rightWall;
		// The walls' inner edges, measured as PlayerControll.SetTarget does.
		float left = leftWall.transform.position.x + leftWall.sizeDelta.x / 100;
		float right = rightWall.transform.position.x - rightWall.sizeDelta.x / 100;

		float x = pos.x + direct.x * distance;
		if (direct.x < 0 && x - radius < left || direct.x > 0 && x + radius > right
			|| direct.x != 0 && Hit(new Vector3(x + (direct.x < 0 ? -radius : radius), pos.y, pos.z), Vector3.up))
			direct.x = -direct.x;
		else
			pos.x = x;
		if (!moving)
			return;

		float y = pos.y + direct.y * distance;
		Vector3 paddle = Player.instance.transform.position;
		if (direct.y > 0 && y + radius > TileRegion.instance.transform.position.y
			|| direct.y != 0 && Hit(new Vector3(pos.x, y + (direct.y < 0 ? -radius : radius), pos.z), Vector3.right))
		{
			direct.y = -direct.y;
		}
		else if (direct.y < 0 && y - radius <= paddle.y + 0.15f && y >= paddle.y && Mathf.Abs(pos.x - paddle.x) <= Player.instance.widthSize / 2 + radius)
		{
			transform.position = pos;
			HitPaddle(pos.x - paddle.x);
			return;
		}
		else
		{
			pos.y = y;
		}
		transform.position = pos;

		if (moving && pos.y < paddle.y - 1)
		{
			moving = false;
			if (onBallDestroyed != null)
				onBallDestroyed(this);
		}
	}

	/// <summary>Hits what lies ahead at either side of the leading edge; returns whether the ball
	/// bounces.</summary>
	bool Hit(Vector3 edge, Vector3 side)
	{
		return HitAt(edge + side * radius * 0.7f) || HitAt(edge - side * radius * 0.7f);
	}

	bool HitAt(Vector3 probe)
	{
		TileRegion region = TileRegion.instance;
		Vector2 cell = region.GetLocalPosition(probe);
		Brick tile = region.GetTile(cell);
		bool bounce = true;
		if (tile != null)
		{
			bool broken = tile.OnCollisWithBall(transform.position, type == Spell.SpellType.Fire);
			// Steel goes on through a tile that broke.
			bounce = !(broken && type == Spell.SpellType.Steel);
			// Lightning also strikes the breakable tile nearest to the hit: the same tile again when
			// it still stands.
			Brick near = type == Spell.SpellType.Lightning && region.balls.Contains(this) ? region.FindNear(probe) : null;
			if (near != null)
				near.OnCollisWithBall(transform.position);
		}
		else
		{
			Monster monster = region.monsters.Find(m => m.position == cell);
			if (monster == null)
				monster = region.bosses.Find(b => b.position == cell);
			if (monster == null)
				return false;
			monster.LostLife();
		}
		// A hit that completed the level took every ball out of play: this one stops.
		if (!region.balls.Contains(this))
			moving = false;
		return bounce;
	}

	void HitPaddle(float offset)
	{
		if (Player.instance.IsMagnet())
		{
			moving = false;
			Player.instance.AttractBall(this);
			return;
		}
		// Up again, turned toward the side of the paddle it hit.
		Vector3 dir = new Vector3(direct.x + offset / Player.instance.widthSize, -direct.y).normalized;
		if (dir.y < MIN_SIN)
			dir = new Vector3(dir.x < 0 ? -MIN_COS : MIN_COS, MIN_SIN);
		direct = dir;
		Player.instance.CollisWithBall();
	}
}
