using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Event Client.
    /// <para/>
    /// An object of this type can be obtained by calling
    /// GPGFactory.GetEventsClient.
    /// <para/>
    /// Events are anything happen in the game that publisher cares to record.
    /// <para/>
    /// All operations are asynchronous; results are returned via callbacks on
    /// your game's main thread.
    /// <para/>
    /// See the README.md file for usage examples.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Fetches all events.
        /// </summary>
        /// <param name="source">Where to read the data from.</param>
        /// <param name="callback">Callback to process the response.</param>
        void FetchAllEvents(DataSource source,
                            System.Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Fetches the event.
        /// </summary>
        /// <param name="source">Where to read the data from.</param>
        /// <param name="eventId">Identifier of the event.</param>
        /// <param name="callback">Callback to process the response.</param>
        void FetchEvent(DataSource source,
                        string eventId,
                        System.Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments an event.
        /// Rethrows an ArgumentException if eventId is null. Other than
        /// that, this method is fire-and-forget.
        /// </summary>
        /// <param name="eventId">Identifier of the event.</param>
        /// <param name="stepsToIncrement">Steps to increment, ignored if it is 0.
        /// </param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
