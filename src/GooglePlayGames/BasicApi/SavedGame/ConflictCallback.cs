namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// A delegate for callback when resolving conflicts in saved game.
    /// 
    /// When Open is called with a conflict resolution callabck
    /// and a conflict occurs the conflict callback will be passed to the client.
    /// 
    /// The client is expected to resolve the conflict and use the resolver object 
    /// to commit the challenge. 
    /// </summary>
    public delegate void ConflictCallback(IConflictResolver resolver,
                                          ISavedGameMetadata original,
                                          byte[] originalData,
                                          ISavedGameMetadata unmerged,
                                          byte[] unmergedData);
}
