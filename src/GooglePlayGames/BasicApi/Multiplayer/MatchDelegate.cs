namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// Delegate that will be called whenever a turn-based match needs to
    /// be started/notified. If an external app tries to start a turn-based
    /// match, the parameter is the incoming match, and the shouldAutoLaunch
    /// flag will be true. If you're not in the correct game screen, go to it
    /// and then call CreateMatchFromInbox. Conversely, if you're
    /// already in the turn-based game screen, you can safely update it with the
    /// provided match.
    /// </summary>
    /// <param name="match">Match that is received.</param>
    /// <param name="shouldAutoLaunch">If set to <c>true</c> should automatically launch.
    /// </param>
    public delegate void MatchDelegate(TurnBasedMatch match,
        bool shouldAutoLaunch);
}
