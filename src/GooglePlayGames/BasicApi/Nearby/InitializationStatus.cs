namespace GooglePlayGames.BasicApi.Nearby
{
	/// <summary>
	/// Initialization status for the create client call.
	/// </summary>
    public enum InitializationStatus
    {
        /// <summary>
        /// Success is zero, which makes it this enum's default value.
        /// </summary>
        Success,

        VersionUpdateRequired,

        InternalError,
    }
}
