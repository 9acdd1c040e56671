namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// A helper for resolving common conflicts.
    /// Each strategy provides slightly different semantics for handling the change metadata about
    /// the game. Some usefull concepts first:
    /// 
    /// There are 3 interesting pieces of metadata that a strategy may use.
    /// 
    /// The first is the concept of most recently modified. This means the saved game that was 
    /// most recently committed. This metadata is obtained from ISavedGameMetadata.LastModifiedTimestamp.
    /// Note that this does not necessarily indicate the last saved game in the cloud. See below for why.
    /// 
    /// The next piece of data is what the longest game time played. This indicates of the possible
    /// saved games which has the longest playing time, useful for strategies which use playing time as
    /// a way of determining which is the 'best' game. This is obtained from 
    /// ISavedGameMetadata.TotalTimePlayed.  Note that playing time is set by the client when create is
    /// called.
    /// 
    ///   Thirdly, when resolving a conflict, the client is passed both the original and unmerged
    /// server's metadata as ISavedGameMetadata. Due to how the data is fetched from the server,
    /// there is no way for the client to tell (UseOriginal or UseUnmerged) which represents what 
    /// the current saved game in the cloud is, in order to fix this race condition, the server chooses
    /// the game which was modified the most recently. 
    /// </summary>
    public enum ConflictResolutionStrategy
    {
        /// <summary>
        /// Chooses metadata from the saved game which is the longest played time as measured by the
        /// total time played property in ISavedGameConflict derived from milliseconds past
        /// the last validated save of the saved game.
        /// Tie-breaking criteria is the longest last modified timestamp.
        /// If neither of those criteria identify the resolved metadata then the resolution will 
        /// fall back to UseUnmerged.
        /// </summary>
        UseLongestPlaytime,
        /// <summary>
        /// Chooses the Original metadata in all cases.
        /// </summary>
        UseOriginal,
        /// <summary>
        /// Chooses the Unmerged metadata
        /// </summary>
        UseUnmerged
    }
}
