using System.Linq;
using UnityEngine;
using Xunit;

public class MapTests
{
	[Fact]
	public void BuyLivesShowsOnceALostLevelTookALife()
	{
		Play.Begin();
		string status = Play.Run("wait 0.1");
		Assert.Contains("lives=5 ", status);
		Assert.Contains("buylives=hidden", status);
		// A roof of rocks sends each ball straight back past the paddle moved aside.
		Play.Level(202, Const.LevelType.Quest, string.Concat(Enumerable.Repeat("0 . ", 11)) + string.Join(" ", Enumerable.Repeat("r1", 12)));
		for (int i = 0; i < 3; i++)
		{
			Play.Launch();
			status = Play.Run("down 3 0", "wait 0.7");
		}
		Assert.Contains("balls=0 tiles=12 lives=4 ", status);
		Example.Begin();
		Assert.Contains("buylives=shown", Play.Run("wait 0.1"));
	}

	[Fact]
	public void BoughtLivesRaiseTheCapToTen()
	{
		Play.Begin();
		Utils.SetBuyedLives();
		Example.Begin();
		string status = Play.Run("wait 0.1");
		Assert.Contains("lives=5 ", status);
		Assert.Contains("buylives=shown", status);
		CPlayerPrefs.SetInt("lives", 10);
		Example.Begin();
		Assert.Contains("buylives=hidden", Play.Run("wait 0.1"));
	}

	[Fact]
	public void ShopsReplaceEachOtherAndBackGoesHome()
	{
		Play.Begin();
		LivesController.DebitBalance();
		Example.Begin();
		Assert.Contains("dialog=LivesShop", Play.Run("click BuyLives"));
		Assert.Contains("dialog=Shop", Play.Run("click Shop"));
		Assert.Single(DialogController.instance.dialogs);
		Assert.Contains("dialog=-", Play.Run("click Close"));
		string status = Play.Run("click Back");
		Assert.StartsWith("scene=0 ", status);
		Assert.EndsWith(" home screen", status);
	}

	[Fact]
	public void MoverFollowsThePathOnceAndStops()
	{
		Play.Begin();
		Assert.Contains("mover=-2.00,-3.00", Example.Status());
		float[] xy = Play.Value(Play.Run("wait 5"), "mover").Split(',').Select(float.Parse).ToArray();
		Vector3 p = new Vector3(xy[0], xy[1]);
		Vector3[] path = iTweenPath.GetPath("complex_1");
		Assert.Contains(Enumerable.Range(1, path.Length - 1), i => Vector3.Distance(path[i - 1], p) + Vector3.Distance(p, path[i]) - Vector3.Distance(path[i - 1], path[i]) < 0.02f);
		Assert.Contains("mover=1.00,3.00", Play.Run("wait 6"));
		Assert.Contains("mover=1.00,3.00", Play.Run("wait 0.5"));
	}
}
