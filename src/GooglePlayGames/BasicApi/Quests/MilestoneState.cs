/*
 * Milestone states with fixed values 1 to 4, running from not started through completed to
 * claimed.
 */
namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// Milestone state.
    /// </summary>
    public enum MilestoneState
    {
        NotStarted = 1,

        NotCompleted = 2,

        CompletedNotClaimed = 3,

        Claimed = 4
    }
}
