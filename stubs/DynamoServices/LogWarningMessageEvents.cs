// Stand-in of DynamoServices' LogWarningMessageEvents, which is not served: hands a library's warning to whoever listens.
using System;

namespace DynamoServices
{
    public static class LogWarningMessageEvents
    {
        /// <summary>
        /// Raised with the message of each warning a library logs.
        /// </summary>
        public static event Action<string> LogWarningMessage;

        public static void OnLogWarningMessage(string message)
        {
            LogWarningMessage?.Invoke(message);
        }
    }
}
