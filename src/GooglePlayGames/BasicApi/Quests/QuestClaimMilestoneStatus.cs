namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// Status code for the ClaimMilestone call.
    /// </summary>
    public enum QuestClaimMilestoneStatus
    {
        /// The claim was successful.
        Success,

        /// The claim failed because of bad input.
        BadInput,

        /// The claim failed because of an internal error.
        InternalError,

        /// The claim failed because there is no user logged in.
        NotAuthorized,

        /// The claim failed because the API call timed out.
        Timeout,

        /// The specified milestone was already claimed.
        MilestoneAlreadyClaimed,

        /// The specified milestone claim failed.
        MilestoneClaimFailed
    }
}
