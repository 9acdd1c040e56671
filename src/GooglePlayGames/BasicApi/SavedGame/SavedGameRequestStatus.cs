namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Status code for saved game operation.
    /// </summary>
    public enum SavedGameRequestStatus
    {
        /// <summary>
        /// Only Success is positive, and every failure code is negative.
        /// </summary>
        Success = 1,

        TimeoutError = -1,

        InternalError = -2,

        AuthenticationError = -3,

        BadInputError = -4
    }
}
