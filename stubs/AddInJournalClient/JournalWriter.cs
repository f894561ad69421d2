// Small working replacement of the add-ins' journal client: an asynchronous event is written to the host's journal
// and then carried out.
using System;
using Autodesk.Revit;

namespace AddInJournalClient
{
    public static class JournalWriter
    {
        /// <summary>
        /// Journals the event, then runs what it does. The plain host replays no journal, so nothing waits for the
        /// event; the wait a caller gives (milliseconds, -1 for as long as it takes) matters only to a replay.
        /// </summary>
        public static void WriteAsyncEvent(string comment, Action action, int waitMilliseconds = 0)
        {
            StandInHost.Log.Add("journal: " + comment);
            action();
        }
    }
}
