namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// Status code for the Accept call.
    /// </summary>
    public enum QuestAcceptStatus
    {
        /// The accept was successful.
        Success,

        /// The accept failed because of bad input.
        BadInput,

        /// The accept failed because of an internal error.
        InternalError,

        /// The accept failed because there is no user logged in.
        NotAuthorized,

        /// The accept failed because the API call timed out.
        Timeout,

        /// The specified quest is no longer available.
        QuestNoLongerAvailable,

        /// The accept failed because the quest had not started yet.
        QuestNotStarted
    }
}
