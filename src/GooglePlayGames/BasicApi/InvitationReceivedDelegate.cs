using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Delegate that will be called whenever an invitation is received. The
    /// actual invitation object will be passed to you.
    /// 
    /// Before using the invitation, you are required to call
    /// <see cref="PlayGamesPlatform.CreateMatchFromInvitation" /> with the invitation object as a
    /// parameter. This function will return a TurnBasedMatch object, which you
    /// can use to pass as an argument to the
    /// <see cref="PlayGamesPlatform.ShowSelectOpponentsUI" /> method in order to
    /// create a turn-based match with the specified inviter.
    ///
    /// </summary>
    /// <param name="invitation">The invitation that was received.</param>
    public delegate void InvitationReceivedDelegate(Invitation invitation,
        bool shouldAutoAccept);
}
