using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Saved game meta data interface.
    /// </summary>
    public interface ISavedGameMetadata
    {
        /// <summary>
        /// Gets a value indicating whether this instance is open for write operations.
        /// 
        /// True if a snapshot has been OPENED and no CLOSE operation has been called on it yet. "PENDING"
        /// state in CS.
        /// </summary>
        /// <value><c>true</c> if this instance is open; otherwise, <c>false</c>.</value>
        bool IsOpen { get; }

        /// <summary>
        /// Gets the filename.
        /// 
        /// Min length 1, max length 100. Cannot include any of "/\:<>\"?*|"
        /// Use <see cref="GooglePlayGames.BasicApi.SavedGame.ISavedGameClient.IsValidFilename"/> to validate 
        /// </summary>
        /// <value>The filename.</value>
        string Filename { get; }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        string Description { get; }

        /// <summary>
        /// Gets the cover image URL.
        /// </summary>
        /// <value>The cover image URL.</value>
        string CoverImageURL { get; }

        /// <summary>
        /// Gets the total time played.
        /// </summary>
        /// <value>The total time played.</value>
        TimeSpan TotalTimePlayed { get; }

        /// <summary>
        /// Gets the last modified timestamp.
        /// </summary>
        /// <value>The last modified timestamp.</value>
        DateTime LastModifiedTimestamp { get; }
    }
}
