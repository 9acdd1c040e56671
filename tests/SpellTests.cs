using System;
using System.IO;
using System.Linq;
using Xunit;
using T = Spell.SpellType;

public class SpellTests
{
	static Spell.SpellType BallType => TileRegion.instance.balls[0].type;

	static string Title => ((SpellShopDialog)DialogController.instance.current).titleText.text;

	static Brick[] Tiles() => TileRegion.instance.rowRegions
		.SelectMany(row => Enumerable.Range(0, row.childCount).Select(i => row.GetChild(i).GetComponent<Brick>()))
		.Where(tile => tile != null).ToArray();

	/// <summary>Rows 8 and 9 from column 6 on, over the launch point, shot at with a ball spell.</summary>
	static string Shot(string spell, string row8, string row9)
	{
		Play.Level(200, Const.LevelType.Quest, string.Concat(Enumerable.Repeat("0 . ", 8)) + "0 0 0 0 0 0 " + row8 + " . 0 0 0 0 0 0 " + row9);
		Play.Run("click " + spell);
		Play.Launch();
		return Play.Run("wait 0.4");
	}

	static string PlayWith(string bricks, params string[] spells)
	{
		Play.Begin();
		Play.WriteLevel(203, Const.LevelType.Quest, bricks);
		Play.Run("level 203");
		return Play.Run(spells.Select(s => "click " + s).Append("click Play").Append("wait 0.3").ToArray());
	}

	static string UntilReady(string status)
	{
		for (int i = 0; i < 16 && Play.Value(status, "state") != "READY"; i++)
			status = Play.Run("wait 0.5");
		return status;
	}

	[Fact]
	public void StartSpellsAreChosenOnTheMapAndSpentAsTheLevelLoads()
	{
		Play.Begin();
		Assert.Contains("spells=Meteor:1*,", Play.Run("level 1", "click Meteor"));
		Assert.Contains("spells=Meteor:1,", Play.Run("click Meteor"));
		string row = string.Join(" ", Enumerable.Repeat("b3", 12));
		string status = PlayWith(row + " . " + row, "Meteor", "TransformBomb", "ExtraBall");
		Assert.Contains("state=LOADING", status);
		Assert.Contains("balls=4", status);
		Assert.Contains("state=READY", UntilReady(status));
		Assert.InRange(Tiles().Count(tile => tile is Bomb), 3, 6);
		Assert.InRange(Tiles().Where(tile => !(tile is Bomb)).Sum(tile => 3 - tile.hits), 4, 10);
		Assert.All(new[] { T.Meteor, T.TransformBomb, T.ExtraBall }, type => Assert.Equal(0, Utils.GetSpellRemain(type)));
	}

	[Fact]
	public void SpellWithoutChargesOpensItsShopOverTheDialog()
	{
		Play.Begin();
		Utils.SetSpellRemain(T.Meteor, 0);
		Assert.Contains("dialog=SpellShop", Play.Run("level 1", "click Meteor"));
		Assert.Equal(2, DialogController.instance.dialogs.Count);
		Assert.Equal("Meteor Storm", Title);
		StartSpell meteor = ((StartLevelDialog)DialogController.instance.dialogs[0]).spells[0];
		Utils.SetSpellRemain(T.Meteor, 2);
		Assert.Contains("spells=Meteor:2,", Play.Run("click Close"));
		Assert.Equal("2", meteor.numberText.text);
		Assert.True(meteor.numberText.gameObject.activeSelf);
	}

	[Fact]
	public void WatchedVideoGivesACharge()
	{
		Play.Begin();
		Utils.SetSpellRemain(T.ExtraBall, 0);
		Play.Run("level 1", "click ExtraBall");
		TextWriter error = Console.Error;
		StringWriter log = new StringWriter();
		Console.SetError(log);
		try { Play.Run("click WatchVideo"); }
		finally { Console.SetError(error); }
		Assert.True(LoadingProgress.instance.panel.activeSelf);
		Assert.Contains("ad shown", log.ToString());
		Assert.Contains("dialog=Ok", Play.Run("pause", "wait 9", "resume"));
		Assert.Equal("You have just received an Extra Ball", ((OkDialog)DialogController.instance.current).messageText.text);
		Assert.Equal(0, Utils.GetSpellRemain(T.ExtraBall));
		Assert.Contains("dialog=SpellShop", Play.Run("click Ok"));
		Assert.Equal(1, Utils.GetSpellRemain(T.ExtraBall));
	}

	[Fact]
	public void VideoLeftWithin8SecondsGivesNothing()
	{
		Play.Begin();
		Utils.SetSpellRemain(T.Meteor, 0);
		Assert.Contains("dialog=SpellShop", Play.Run("level 1", "click Meteor", "click WatchVideo", "pause", "wait 2", "resume"));
		Assert.Equal(0, Utils.GetSpellRemain(T.Meteor));
	}

	[Fact]
	public void StartSpellsPassOverTilesTheyCannotTake()
	{
		PlayWith("x p r1 r2 n x p r1 r2 n x p . r1 r2 n x p r1 r2 n x p r1 r2 . h1 0 h1 0 h1 0 h1 0 h1 0 h1 0 . 0", "Meteor", "TransformBomb");
		Brick[] tiles = Tiles();
		int[] hits = tiles.Select(tile => tile.hits).ToArray();
		Assert.Contains("state=READY score=0 ", UntilReady(Play.Run("wait 1.5")));
		Assert.Equal(tiles, Tiles());
		Assert.Equal(hits, tiles.Select(tile => tile.hits));
		Assert.Equal(0, Utils.GetSpellRemain(T.Meteor) + Utils.GetSpellRemain(T.TransformBomb));
	}

	[Fact]
	public void BallSpellsTurnTheWaitingBallAndAreSpentAtLaunch()
	{
		Play.Level(200, Const.LevelType.Quest, "0");
		Assert.Contains("Fire:1*,", Play.Run("click Fire"));
		Assert.Equal(T.Fire, BallType);
		Assert.Contains("Fire:1,", Play.Run("click Fire"));
		Assert.Equal(T.None, BallType);
		Assert.Contains("Fire:0,Lightning:1,Steel:1 ", Shot("Fire", "0", "b3"));
		Assert.Null(Play.Tile(6, 9));
		Shot("Lightning", "0", "b1 0 b1");
		Assert.Null(Play.Tile(8, 9));
		Shot("Steel", "b1", "b1");
		Assert.Null(Play.Tile(6, 8));
	}

	[Fact]
	public void OneBallSpellAtATimeAndOnlyWithCharges()
	{
		Play.Level(200, Const.LevelType.Quest, "b1");
		Assert.Contains("Fire:1,Lightning:1,Steel:1* ", Play.Run("click Fire", "click Steel"));
		Utils.SetSpellRemain(T.Lightning, 0);
		Assert.Contains("dialog=SpellShop", Play.Run("click Lightning"));
		Assert.Equal("Lightning Ball", Title);
		Assert.Contains("Fire:1,Lightning:0,Steel:1* ", Play.Run("click Close"));
		Assert.Equal(T.Steel, BallType);
		Play.Launch();
		Assert.Contains("Fire:1,Lightning:0,Steel:0 ", Play.Run("wait 0.1"));
	}

	[Fact]
	public void BallSpellsOnTilesThatHold()
	{
		Shot("Steel", "b1", "b3");
		Assert.Equal(2, Play.Tile(6, 9).hits);
		Assert.NotNull(Play.Tile(6, 8));
		Shot("Fire", "0", "r1");
		Assert.NotNull(Play.Tile(6, 9));
		Shot("Lightning", "0", "b3 b1");
		Assert.Equal(1, Play.Tile(6, 9).hits);
		Assert.NotNull(Play.Tile(7, 9));
	}
}
