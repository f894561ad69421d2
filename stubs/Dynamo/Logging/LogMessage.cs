// Plain stand-in of the host's Dynamo.Logging.LogMessage: an error message for the host's log. The parts make one and hand it to no logger, so it keeps nothing.
namespace Dynamo.Logging
{
    public partial class LogMessage
    {
        private LogMessage()
        {
        }

        public static LogMessage Error(string message)
        {
            return new LogMessage();
        }
    }
}
