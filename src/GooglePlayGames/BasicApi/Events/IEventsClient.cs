namespace GooglePlayGames.BasicApi.Events
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Values start at 1, so a default-initialized EventVisibility (0) matches neither member.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// Event hidden from the user.
        /// </summary>
        Hidden = 1,
        /// <summary>
        /// Event should be shown to the user.
        /// </summary>
        Revealed = 2
    }

    /// <summary>
    /// Both fetches report through a callback with a ResponseStatus. IncrementEvent returns
    /// nothing, so the caller gets no signal that an increment was applied. Its step count is a
    /// uint, so a counter can only grow through this call.
    /// </summary>
    public interface IEventsClient
    {
        #region API Methods

        /// <summary>Loads all events.</summary>
        /// <param name="source">Where to load from</param>
        /// <param name="callback">
        /// Callback which is called when all events are loaded, or on error. If
        /// on error, the return list will be null.
        /// </param>
        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>Fetches the event with a given id.</summary>
        /// <param name="source">Where to load from.</param>
        /// <param name="eventId">Event identifier.</param>
        /// <param name="callback">
        /// Callback which is called when the event is loaded, and may be null if there is no event
        /// with the specified id. On error, the return value will be null.
        /// </param>
        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

        /// <summary>Increments counter for given event by a specified amount.</summary>
        /// <param name="eventId">Event identifier.</param>
        /// <param name="stepsToIncrement">New event occurrences number.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);

        #endregion // API Methods
    }
}
