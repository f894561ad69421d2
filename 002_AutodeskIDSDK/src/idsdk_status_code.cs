namespace Autodesk.IDSDK
{
    /// <summary>
    /// Status codes returned by the IDSDK native library.
    /// </summary>
    public enum idsdk_status_code
    {
        /// <summary>
        /// The call succeeded.
        /// </summary>
        IDSDK_SUCCESS = 0,

        /// <summary>
        /// The call failed.
        /// </summary>
        IDSDK_ERROR = 1
    }
}
