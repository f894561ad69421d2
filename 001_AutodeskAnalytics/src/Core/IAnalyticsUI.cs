namespace Autodesk.Analytics.Core
{
    /// <summary>
    /// Interface to define a UI features for handling the aspects unrelated to reporting of telemetry and diagnostic data
    /// </summary>
    public interface IAnalyticsUI
    {
        /// <summary>
        /// Shows up a privacy dialog for a product
        /// </summary>
        /// <returns>bool to indicate whether user has opted in</returns>
        bool ShowOptInDialog(string lang = "en", bool isDuringAppStartup = false, nint? parentWindow = null);
        /// <summary>
        /// Checks whether a user has opted into sending diagnostic or telemetry information.
        /// </summary>
        bool IsOptedIn(int numRetries, int sleepDuration);
        /// <summary>
        /// Sets whether user has opted into sending diagnostic or telemetry information.
        /// </summary>
        /// <returns>No return value</returns>
        void SetOptedIn(bool val);
        /// <summary>
        /// Checks if a tracker instance is available
        /// </summary>
        /// <returns>bool value to determine whether a tracker instance is available</returns>
        bool IsProviderAvailable();
    }
}
