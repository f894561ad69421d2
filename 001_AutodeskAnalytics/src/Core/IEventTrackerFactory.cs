namespace Autodesk.Analytics.Core
{
    /// <summary>
    /// Interface to define functionality of factories of the corresponding provider-specific tracker instances. Factory of product-specific tracker instances
    /// </summary>
    public interface IEventTrackerFactory
    {
        /// <summary>
        /// Unique identifier for this provider
        /// </summary>
        string UniqueName { get; }
        /// <summary>
        /// Returns a Tracker instance for sending specific Analytics Events
        /// </summary>
        IEventTracker CreateTracker(IAnalyticsEvent @event);
    }
}   //  namespace
