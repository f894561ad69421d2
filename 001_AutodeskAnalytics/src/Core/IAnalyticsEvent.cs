using System.Collections.Generic;

namespace Autodesk.Analytics.Core
{
    /// <summary>
    /// Interface to model the five parameters that are accepted in an Analytics Event tracking.
    /// Intended for derivation by any object which may need to be tracked.
    /// </summary>
    public interface IAnalyticsEvent
    {
        /// <summary>
        /// Returns a collection of parameters encapsulated within this Analytics Event
        /// </summary>
        IEnumerable<KeyValuePair<string, object>> Parameters { get; }
        /// <summary>
        /// Describes the event Parameters collection as a string formatted as a series of key-value pairs <see cref="KeyValuePair{TKey,TValue}"/>
        /// </summary>
        string Description { get; set; }
        /// <summary>
        /// Gets <b>Event Action</b> parameter
        /// </summary>
        string Action { get; }
        /// <summary>
        /// Gets/sets <b>Event Category</b> parameter
        /// </summary>
        string Category { get; set; }
        /// <summary>
        /// Gets/sets <b>Event Value</b> parameter
        /// </summary>
        int? Value { get; set; }
        /// <summary>
        /// Triggers tracking this event instance by the corresponding <see cref="IEventTracker"/> instance from all available <see cref="IEventTrackerFactory"/> providers.
        /// </summary>
        void Track();
    }
}
