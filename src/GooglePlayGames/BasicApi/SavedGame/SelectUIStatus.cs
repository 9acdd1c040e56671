namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Status code for showing the saved games UI.
    /// </summary>
    public enum SelectUIStatus
    {
        /// <summary>
        /// A saved game was selected or created.
        /// </summary>
        SavedGameSelected = 1,

        /// <summary>
        /// The user closed the saved games UI without selecting a saved game.
        /// </summary>
        UserClosedUI = 2,

        /// <summary>
        /// An internal error occurred.
        /// </summary>
        InternalError = -1,

        /// <summary>
        /// A timeout occurred.
        /// </summary>
        TimeoutError = -2,

        /// <summary>
        /// The user is not authenticated.
        /// </summary>
        AuthenticationError = -3,

        /// <summary>
        /// Bad input was supplied to the Select UI API, likely a mis-configured allow
        /// 
        /// create or allow delete parameters.
        /// </summary>
        BadInputError = -4
    }
}
