// Plain stand-in of the host's Dynamo.Logging.LogMessage: an error message for the host's log; whoever makes one hands it to a logger.
namespace Dynamo.Logging
{
    public partial class LogMessage
    {
        private LogMessage(string message)
        {
            Message = message;
        }

        public string Message { get; }

        public static LogMessage Error(string message)
        {
            return new LogMessage(message);
        }
    }
}
