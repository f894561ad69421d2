// Plain stand-in of the host's Dynamo.Logging.ILogger: where the parts write a log line.
namespace Dynamo.Logging
{
    public partial interface ILogger
    {
        void Log(string message);
    }
}
