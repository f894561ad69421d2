namespace Autodesk.Analytics.Core
{
    /// <summary>
    /// Interface for sending diagnostic information only if user has opted in.Provider of the actual tracking of the event.
    /// Intended for derivation by product-specific trackers in charge of doing the actual provider-specific tracking
    /// </summary>
    public interface IEventTracker
    {
        /// <summary>
        /// Perform the tracking of the event only if user has opted in to tracking.Recorder of the actual event tracking providing the reporting functionality
        /// </summary>
        /// <param name="event">The Analytics event carrying the parameters to be tracked</param>
        void Track(IAnalyticsEvent @event, IEventTrackerFactory factory);
    }
}
