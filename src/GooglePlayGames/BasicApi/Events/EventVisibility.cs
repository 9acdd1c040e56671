namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Visibility status for event.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// Numbered from 1, so zero is not a defined visibility.
        /// </summary>
        Hidden = 1,

        Revealed = 2
    }
}
