/*
 * Quest states with fixed values 1 to 6, so each name keeps a stable integer value.
 */
namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// Quest state.
    /// </summary>
    public enum QuestState
    {
        Upcoming = 1,

        Open = 2,

        Accepted = 3,

        Completed = 4,

        Expired = 5,

        Failed = 6
    }
}
