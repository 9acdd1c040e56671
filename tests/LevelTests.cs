using Xunit;

public class LevelTests
{
	[Fact]
	public void LevelLoadsItsBoardAndQuestGoal()
	{
		Play.Begin();
		string status = Play.Run("level 1", "click Play", "wait 1");
		Assert.StartsWith("scene=2 state=READY score=0 quest=0/20 balls=3 tiles=21 lives=5", status);
	}

	[Fact]
	public void MissingLevelFallsBackToLevelOne()
	{
		Play.Begin();
		string status = Play.Run("level 7", "click Play", "wait 1");
		Assert.StartsWith("scene=2 state=READY score=0 quest=0/20 balls=3 tiles=21", status);
	}
}
