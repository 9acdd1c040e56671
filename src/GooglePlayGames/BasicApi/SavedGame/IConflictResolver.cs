namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Conflict resolver.
    /// </summary>
    public interface IConflictResolver
    {
        /// <summary>
        /// Chooses the metadata for the current server version of the save.
        /// 
        /// Call this method to resolve a conflict, the other parameters are provided
        /// to allow you to merge data.
        /// </summary>
        /// <param name="chosenMetadata">Chosen metadata.</param>
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
    }
}
