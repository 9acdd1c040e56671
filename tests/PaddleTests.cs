using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;
using static Const.ItemType;

public class PaddleTests
{
	// 12 x 12 empty cells but for the "col,row,code" ones.
	static string Board(params string[] cells) => string.Join(" . ", Enumerable.Range(0, 12).Select(row => string.Join(" ",
		Enumerable.Range(0, 12).Select(col => cells.FirstOrDefault(c => c.StartsWith(col + "," + row + ","))?.Split(',')[2] ?? "0"))));

	// Drops a pickup onto the paddle as TileRegion.SpawnACoin drops a coin.
	static string Collect(Const.ItemType type, float dx = 0)
	{
		var util = MonoUtil.instance;
		var item = Object.Instantiate(util.coinPrefabs.Concat(util.itemPrefabs).Append(util.bulletPrefab).First(i => i.type == type));
		item.transform.SetParent(TileRegion.instance.ballRegion);
		item.transform.localScale = Vector3.one;
		item.transform.position = Player.instance.transform.position + new Vector3(dx, 0.4f);
		return Play.Run("wait 0.1");
	}

	static string Until(System.Func<bool> done, double max = 2)
	{
		string status = Example.Status();
		for (double t = 0; !done() && t < max; t += 0.05)
			status = Play.Run("wait 0.05");
		return status;
	}

	static float X(string status) => float.Parse(Play.Value(status, "paddle"), CultureInfo.InvariantCulture);
	static string V(string s, params string[] keys) => string.Join(" ", keys.Select(k => Play.Value(s, k)));
	static float PaddleX => Player.instance.transform.position.x;
	static int Bars(Monster monster) => monster.liveBars.Count(bar => bar.gameObject.activeSelf);
	static Ball Held => Player.instance.attractedBall;

	[Fact]
	public void TouchSteersThePaddleWithinTheWallsAndUpReleasesTheHeldBall()
	{
		Play.Level(501, Const.LevelType.Quest, Board("5,11,r1", "6,11,r1"));
		Assert.Equal(0, X(Play.Run("down 2 2", "wait 0.1")));
		Collect(Magnet);
		Play.Run("drag 0 0", "up 0 0");
		var ball = TileRegion.instance.balls[0];
		Until(() => Held == ball);
		Assert.Same(ball, Held);

		float from = X(Play.Run("down 2 -3"));
		float to = X(Play.Run("wait 0.1"));
		Assert.Equal(1.2, to - from, 2);
		Assert.Equal(to, ball.transform.position.x, 2);

		Play.Run("drag 9 0");
		Assert.Equal(2.7, Player.instance.targetPos.x, 3);
		for (int i = 0; i < 5; i++, Play.Run("wait 0.05"))
			Assert.True(PaddleX + 0.6f <= 3.301f, "into the wall: " + PaddleX);
		Assert.InRange(PaddleX, 2.6f, 2.7f);
		Play.Run("drag -9 0");
		Assert.Equal(-2.7, Player.instance.targetPos.x, 3);

		Play.Run("up -9 0");
		Assert.Null(Held);
		float y = ball.transform.position.y;
		Play.Run("wait 0.05");
		Assert.True(ball.transform.position.y > y + 0.2f);
	}

	[Fact]
	public void PickupsThatTouchThePaddleTakeEffect()
	{
		Play.Level(502, Const.LevelType.Quest, Board("5,11,r1", "6,11,r1", "7,8,b1", "9,8,b1"));
		var region = TileRegion.instance;
		Collect(Magnet);
		Play.Launch();
		var ball = region.balls[0];
		Until(() => Held == ball);

		var clock = System.Diagnostics.Stopwatch.StartNew();
		Collect(CannonBullet);
		Play.Run("down 1.4 0");
		Assert.Equal("100", V(Collect(Copper), "score"));
		Assert.Equal("300", V(Collect(Silver), "score"));
		Assert.Equal("800", V(Collect(Gold), "score"));
		Assert.Equal(0, X(Collect(Slow)));
		Assert.True(region.slowRegionEffect.activeSelf);
		Assert.Same(ball, Held);
		Assert.Equal(-3.7, ball.transform.position.y, 3);
		Until(() => PaddleX > 0, 2.5);
		Assert.InRange(clock.Elapsed.TotalSeconds, 1.45, 2.5);
		Assert.Equal(1.4, X(Until(() => PaddleX > 1.35f, 0.5)), 2);

		// Shots 0.35 right, then left, of the launch point: columns 9 and 7.
		Collect(Shooter);
		Assert.Null(Held);
		Until(() => Play.Tile(9, 8) == null, 1);
		float first = Time.time;
		Assert.NotNull(Play.Tile(7, 8));
		Until(() => Play.Tile(7, 8) == null, 1);
		Assert.InRange(Time.time - first, 0.3f, 0.5f);

		int count = region.balls.Count;
		Collect(X3);
		var added = region.balls.Skip(count).ToArray();
		Assert.Equal(3, added.Length);
		var at = added.Select(b => b.transform.position).ToArray();
		Play.Run("wait 0.1");
		for (int i = 0; i < 3; i++)
			Assert.Equal(0.4, Vector3.Distance(at[i], added[i].transform.position), 2);
	}

	[Fact]
	public void BallHitsTakeMonstersLivesAndTheKillsCountTowardADefeatQuest()
	{
		Play.Level(503, Const.LevelType.Defeat, Board("6,11,m1", "6,10,n1"));
		var region = TileRegion.instance;
		var monster = region.monsters.Single();
		Play.Launch();
		Assert.Equal("0/2", V(Until(() => Bars(monster) < 2), "quest"));
		Assert.Equal(1, Bars(monster));
		string status = Until(() => region.monsters.Count == 0);
		Assert.Equal("500 1/2", V(status, "score", "quest"));

		status = Until(() => region.monsters.Count == 1);
		var boxed = region.monsters[0];
		Assert.Equal(new Vector2(6, 10), boxed.position);
		Assert.Equal("600", V(status, "score"));
		Until(() => Bars(boxed) < 2);
		Assert.Equal(1, Bars(boxed));
		status = Until(() => region.monsters.Count == 0);
		Assert.Equal("1100 2/2", V(status, "score", "quest"));
	}

	[Fact]
	public void BossesLoseLivesToTheBallAndTheirAttacksStunThePaddle()
	{
		Play.Level(504, Const.LevelType.Boss, Board("6,11,o1", "7,11,o2"));
		var region = TileRegion.instance;
		var minotaur = region.bosses.OfType<Minotaur>().Single();
		var skeleton = region.bosses.OfType<Skeleton>().Single();
		Play.Launch();
		minotaur.DoAttack();
		Play.Run("wait 0.3");
		Assert.Equal(4, Bars(minotaur));
		Assert.Equal(0, X(Play.Run("down 2 0", "wait 0.2")));
		Play.Run("down 0 0");

		string status = Until(() => region.bosses.Count == 1, 2.5);
		Assert.Same(skeleton, region.bosses.Single());
		Assert.Equal("2000 1/2", V(status, "score", "quest"));

		// Ball away up its column, Minotaur's stun over; the bullet falls at x 0.55.
		Play.Run("wait 0.3");
		skeleton.DoAttack();
		float attack = Time.time;
		Play.Run("down 1 0");
		Assert.Equal(1, X(Until(() => PaddleX > 0.95f, 0.5)), 2);
		Until(() => Time.time - attack > 0.95f, 1);
		Assert.Equal(1, X(Play.Run("down 2 0", "wait 0.2")), 2);
	}

	[Fact]
	public void FoesCountOnlyTowardTheirOwnLevelTypesQuest()
	{
		Play.Level(506, Const.LevelType.Quest, Board("0,0,b1", "3,3,m1", "6,3,o1"));
		Assert.Equal("2500 0/1", V(KillAll(), "score", "quest"));
		Play.Level(507, Const.LevelType.Defeat, Board("3,3,m1", "6,3,o1"));
		Assert.Equal("0/1", V(Example.Status(), "quest"));
		Assert.Equal("0 0 1/1", V(KillAll(), "monsters", "bosses", "quest"));
	}

	static string KillAll()
	{
		foreach (Monster foe in TileRegion.instance.bosses.Concat(TileRegion.instance.monsters).ToArray())
			for (int i = 0; i < foe.lives; i++)
				foe.LostLife();
		return Play.Run("wait 0.05");
	}

	[Fact]
	public void APickupBesideThePaddleFallsPastAndGoes()
	{
		Play.Level(508, Const.LevelType.Quest, Board("0,0,b1"));
		var r = TileRegion.instance.ballRegion;
		int Items() => Enumerable.Range(0, r.childCount).Count(i => r.GetChild(i).GetComponent<Item>() != null);
		Collect(Gold, 0.65f);
		Assert.Equal(1, Items());
		Assert.Equal("0", V(Play.Run("wait 0.5"), "score"));
		Assert.Equal(0, Items());
	}
}
