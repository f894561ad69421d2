/*
 * Static error and status reporting hooks; both method bodies are empty.
 */
namespace DynamoPlayer
{
    public class Logger
    {
        public static void reportError( string error )
        {
        }

        public static void reportStatus( string status )
        {
        }

    }
}
