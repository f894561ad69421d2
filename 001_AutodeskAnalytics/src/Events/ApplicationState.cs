namespace Autodesk.Analytics.Events
{
    /// <summary>
    /// Descriptors for application state
    /// </summary>
    public enum ApplicationState
    {
        /// <summary>
        /// Specifies that the application is starting up.Application startup event
        /// </summary>
        Start,
        /// <summary>
        /// Specifies the end of the application.Application shutdown event
        /// </summary>
        End,
        /// <summary>
        /// Indicates that an error or an exception has occurred, causing the application to terminate unexpectedly.
        /// Application caught exception/error event
        /// </summary>
        Exception,
        /// <summary>
        /// Indicates that an error or exception has occurred, causing the application to terminate unexpectedly.Application crash event
        /// </summary>
        Crash,
        /// <summary>
        /// Indicates that user has not used the application for a determined time 'x' mins Application Idle event
        /// </summary>
        Idle,
    }
} //  namespace
