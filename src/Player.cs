/*
 * Drives the player character. PlayerControll supplies a target x, and Update slides the character
 * toward it unless stunned, carrying any held ball along. CollectItem applies pickups: it adds
 * score, or spawns and slows through TileRegion, or starts a timed state. FixedUpdate ends magnet,
 * stun and shooter by comparing each one's start timestamp with its duration. The shield sprite
 * shows the current state: 0 for none, 1 for shooter, 2 for magnet.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour {
	public static Player instance;

	[HideInInspector]
	public Vector3 targetPos;

	private Animator anim;

	public GameObject stand;
	public GameObject left;
	public GameObject right;

	public UnityEngine.UI.Image shield;
	public Sprite[] shieldSprites;

	/// <summary>
	/// PlayerControll uses half of this world width to keep the player inside the walls.
	/// </summary>
	[HideInInspector]
	public float widthSize = 1.2f;
	private float speed = 12;

	private bool isMagnet = false;
	private bool isStunned = false;
	private bool isShooter = false;

	/// <summary>
	/// These are start timestamps from CUtils.GetCurrentTimeInMills, which FixedUpdate compares
	/// against 8000, 1500 and 6000.
	/// </summary>
	private double magnetTime = 0;
	private double stunTime = 0;
	private double shooterTime = 0;

	[HideInInspector]
	public Ball attractedBall;
	/// <summary>
	/// The held ball's offset from the player is fixed at capture, so the ball moves rigidly with
	/// the player.
	/// </summary>
	private Vector3 attractedDistance;

	private bool shootLeft = false;

	private GameObject stunEffect;

	void Awake()
	{
		instance = this;

		anim = GetComponent<Animator>();
	}

	public void SetTargetPosition(Vector3 target)
	{
		targetPos = target;
	}

	public bool IsMagnet()
	{
		return isMagnet;
	}

	public void Reset()
	{
		// The position is set first so that the target read from it below leaves the player still
		// instead of sliding back to an old target.
		GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 200);

		targetPos = transform.position;
		stand.SetActive(true);
		left.SetActive(false);
		right.SetActive(false);

		isMagnet = false;
		isStunned = false;
		isShooter = false;

		shield.sprite = shieldSprites[0];

		if (stunEffect != null)
			Destroy(stunEffect);
	}

	void Update()
	{
		if (GameState.currentState == GameState.State.PLAYING && isStunned == false)
		{
			Vector3 distance = targetPos - transform.position;
			// Movement is on x only, at a constant 12 units per second. Within 0.1 of the target
			// it stops, and the last facing sprite stays shown.
			if (Mathf.Abs(distance.x) > 0.1f)
			{
				transform.position += (distance.x < 0 ? Vector3.left : Vector3.right) * speed * Time.deltaTime;
				
				stand.SetActive(false);
				left.SetActive(distance.x < 0);
				right.SetActive(distance.x > 0);
			}
		}

		// Attracted ball
		if (attractedBall != null)
			attractedBall.transform.position = transform.position + attractedDistance;
	}

	void FixedUpdate()
	{
		// Check magnet
		double currTime = CUtils.GetCurrentTimeInMills();
		// For example, a magnet taken at 10000 ends on the first fixed step after 18000, which
		// also releases any held ball.
		if (isMagnet && currTime - magnetTime > 8 * 1000f)
		{
			StopMagnet();
			shield.sprite = shieldSprites[0];
		}

		// Check stunned
		if (isStunned && currTime - stunTime > 1.5f * 1000)
			isStunned = false;

		// Check shooter
		if (isShooter && currTime - shooterTime > 6 * 1000)
		{
			isShooter = false;

			shield.sprite = shieldSprites[0];
		}
	}

	private void StopMagnet()
	{
		if (isMagnet == true)
		{
			isMagnet = false;

			if (attractedBall != null)
				FreeTheBall();
		}
	}

	/// <summary>
	/// Fires a bullet every 0.4 s until FixedUpdate clears isShooter. If a shooter is already
	/// running, this coroutine ends at once, and only the refreshed shooterTime extends the active
	/// one.
	/// </summary>
	private IEnumerator IEShooting()
	{
		if (isShooter == false)
		{
			isShooter = true;

			shield.sprite = shieldSprites[1];

			while (isShooter)
			{
				Sound.instance.Play(Sound.Others.Shoot);

				SpawnABullet();

				yield return new WaitForSeconds(0.4f);
			}
		}
	}

	public void SpawnABullet()
	{
		Bullet bullet = Instantiate(MonoUtil.instance.playerBulletPrefab);
		bullet.transform.SetParent(TileRegion.instance.ballRegion);
		bullet.transform.localScale = Vector3.one;
		// Successive bullets alternate between 0.35 left and 0.35 right of startPos.
		bullet.transform.position = PlayerControll.instance.startPos.position + (shootLeft == true ? Vector3.left : Vector3.right) * 0.35f;

		shootLeft = !shootLeft;
	}

	public void CollisWithBall()
	{
		anim.SetTrigger("shock");
	}

	public void CollectItem(Const.ItemType type)
	{
		if (type == Const.ItemType.Copper)
		{
			Sound.instance.Play(Sound.Others.CollectCoin);

			TileRegion.instance.PlusScore(transform.position + Vector3.up, 100);
		}
		else if (type == Const.ItemType.Silver)
		{
			Sound.instance.Play(Sound.Others.CollectCoin);

			TileRegion.instance.PlusScore(transform.position + Vector3.up, 200);
		}
		else if (type == Const.ItemType.Gold)
		{
			Sound.instance.Play(Sound.Others.CollectCoin);

			TileRegion.instance.PlusScore(transform.position + Vector3.up, 500);
		}
		else if (type == Const.ItemType.CannonBullet)
		{
			Sound.instance.Play(Sound.Others.Hit);

			// Stun freezes movement in Update for 1.5 s. The effect object is kept so that Reset
			// can destroy it.
			isStunned = true;
			stunTime = CUtils.GetCurrentTimeInMills();

			stunEffect = Instantiate(MonoUtil.instance.stunEffect, transform.position - Vector3.forward, Quaternion.identity);
		}
		else if (type == Const.ItemType.Shooter)
		{
			Sound.instance.Play(Sound.Others.CollectCoin);

			// Magnet and shooter never run together: taking a shooter ends the magnet and frees
			// any held ball.
			StopMagnet();

			StartCoroutine(IEShooting());

			shooterTime = CUtils.GetCurrentTimeInMills();
		}
		else if (type == Const.ItemType.Slow)
		{
			Sound.instance.Play(Sound.Others.CollectCoin);

			TileRegion.instance.ShowSlowRegion();
		}
		else if (type == Const.ItemType.X3)
		{
			Sound.instance.Play(Sound.Others.CollectCoin);

			Ball ball1 = TileRegion.instance.SpawnBall();
			ball1.StartMoving(Vector3.up + Vector3.left);

			Ball ball2 = TileRegion.instance.SpawnBall();
			ball2.StartMoving(Vector3.up);

			Ball ball3 = TileRegion.instance.SpawnBall();
			ball3.StartMoving(Vector3.up + Vector3.right);
		}
		else if (type == Const.ItemType.Magnet)
		{
			Sound.instance.Play(Sound.Others.CollectCoin);

			shield.sprite = shieldSprites[2];

			isMagnet = true;
			magnetTime = CUtils.GetCurrentTimeInMills();
		}
	}

	/// <summary>
	/// Only one ball is held at a time, so any previous one is released first. The ball keeps its x
	/// and is snapped to startPos height before the offset is recorded.
	/// </summary>
	public void AttractBall(Ball ball)
	{
		if (attractedBall != null)
			FreeTheBall();

		Vector3 pos = ball.transform.position;
		pos.y = PlayerControll.instance.startPos.position.y;
		ball.transform.position = pos;

		attractedBall = ball;
		attractedDistance = pos - transform.position;
	}

	public void FreeTheBall()
	{
		if (attractedBall != null)
		{
			attractedBall.ContinueMoving();
			attractedBall = null;
		}
	}
}
