// Small working replacement of the UI utility's external events: work that a window hands to the host's API thread.
using System.Collections.Generic;
using Autodesk.Revit.UI;

namespace UserInterfaceUtility.Framework.APIHandlers
{
    /// <summary>Work to do on the host's API thread.</summary>
    public interface IExternalEventWorker
    {
        void Execute(UIApplication uiApp);
        string GetName();
    }

    public class ExternalEventsManager
    {
        public static ExternalEventsManager Instance { get; } = new ExternalEventsManager();

        /// <summary>The workers waiting for the host's next idle time, in order.</summary>
        public Queue<IExternalEventWorker> Pending { get; } = new Queue<IExternalEventWorker>();

        /// <summary>Queues the worker for the host's next idle time.</summary>
        public void Execute(IExternalEventWorker worker)
        {
            Pending.Enqueue(worker);
        }
    }
}
