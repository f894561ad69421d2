using System;
using System.Runtime.Serialization;

namespace Autodesk.IDSDK
{
    /// <summary>
    /// An exception thrown when the IDSDK native library returns a failure status code. 
    /// </summary>
    [Serializable]
    public class IdSdkException : Exception
    {
        /// <summary>
        /// Key for the status code in SerializationInfo. Data written under the old key will not be
        /// found under a new one.
        /// </summary>
        private const string SerilaizationStatusCodeName = "StatusCode";

        /// <summary>
        /// Initializes a new instance of the IdSdkException class.
        /// </summary>
        public IdSdkException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the IdSdkException class.
        /// </summary>
        /// <param name="message">The message describing the exception.</param>
        public IdSdkException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the IdSdkException class.
        /// </summary>
        /// <param name="message">The message describing the exception.</param>
        /// <param name="innerException">The inner exception that caused the current exception.</param>
        public IdSdkException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the IdSdkException class with a specified error code.
        /// </summary>
        /// <param name="statusCode">The IDSDK status code.</param>
        public IdSdkException(idsdk_status_code statusCode)
        {
            // Once set, StatusCode is non-null even for the enum's zero value. Only the
            // constructors without a status code leave it null.
            this.StatusCode = statusCode;
        }

        /// <summary>
        /// Initializes a new instance of the IdSdkException class with a specified error code and the message that describes the exception.
        /// </summary>
        /// <param name="statusCode">The IDSDK status code.</param>
        /// <param name="message">A message that describes the error.</param>
        public IdSdkException(idsdk_status_code statusCode, string message)
            : base(message)
        {
            this.StatusCode = statusCode;
        }

        /// <summary>
        /// Initializes a new instance of the IdSdkException class with a specified error code and the message that describes the exception.
        /// </summary>
        /// <param name="statusCode">The IDSDK status code.</param>
        /// <param name="message">A message that describes the error.</param>
        /// <param name="inner">The inner exception that caused the current exception.</param>
        public IdSdkException(idsdk_status_code statusCode, string message, Exception inner)
            : base(message, inner)
        {
            this.StatusCode = statusCode;
        }

        /// <summary>
        /// The IDSDK status code. Returns null if no status code were passed to the constructor.
        /// </summary>
        public idsdk_status_code? StatusCode { get; set; }

        /// <summary>
        /// Sets the System.Runtime.Serialization.SerializationInfo object with the StatusCode name. This method must be called by
        /// a derived class's GetObjectData implementation.
        /// </summary>
        /// <param name="info">An object that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">An object that contains contextual information about the source or destination.</param>
        /// <exception cref="ArgumentNullException">The info object is a null reference (Nothing in Visual Basic).</exception>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Call the base first so the message, inner exception and other Exception fields are
            // written; it also throws ArgumentNullException for a null info before the status code
            // is added.
            base.GetObjectData(info, context);
            // Stored as a nullable value, so an exception built without a status code writes null
            // here. The public setter means whatever value the property holds at this moment is
            // what gets written.
            info.AddValue(SerilaizationStatusCodeName, this.StatusCode);
        }
    }
}
