using System;

namespace Autodesk.IDSDK
{
    /// <summary>
    /// The exception that is thrown when IDSDK native library returns an error when attempting to deregister a callback.
    /// </summary>
    [Serializable]
    public class CallbackDeregistrationException : IdSdkException
    {
        /// <summary>
        /// Initializes a new instance of the CallbackDeregistrationException class.
        /// </summary>
        public CallbackDeregistrationException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the CallbackDeregistrationException class.
        /// </summary>
        /// <param name="message">The message describing the exception.</param>
        public CallbackDeregistrationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CallbackDeregistrationException class.
        /// </summary>
        /// <param name="message">The message describing the exception.</param>
        /// <param name="innerException">The inner exception that caused the current exception.</param>
        public CallbackDeregistrationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CallbackDeregistrationException class with a specified error code.
        /// </summary>
        /// <param name="statusCode">The IDSDK status code.</param>
        public CallbackDeregistrationException(idsdk_status_code statusCode)
            : base(statusCode)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CallbackDeregistrationException class with a specified error code and the message that describes the exception.
        /// </summary>
        /// <param name="statusCode">The IDSDK status code.</param>
        /// <param name="message">A message that describes the error.</param>
        public CallbackDeregistrationException(idsdk_status_code statusCode, string message)
            : base(statusCode, message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CallbackDeregistrationException class with a specified error code and the message that describes the exception.
        /// </summary>
        /// <param name="statusCode">The IDSDK status code.</param>
        /// <param name="message">A message that describes the error.</param>
        /// <param name="inner">The inner exception that caused the current exception.</param>
        public CallbackDeregistrationException(idsdk_status_code statusCode, string message, Exception inner)
            : base(statusCode, message, inner)
        {
        }
    }
}
