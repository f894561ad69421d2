// Plain stand-in of the host's model state: test mode, whether the model started with or without a UI, and its scheduler.
using Dynamo.Scheduler;

namespace Dynamo.Models
{
    public partial class DynamoModel
    {
        /// <summary>
        /// How far the host has started.
        /// </summary>
        public enum DynamoModelState
        {
            NotStarted,
            StartedUIless,
            StartedUI
        }

        /// <summary>
        /// Whether the host runs under test (set by the host before it loads its extensions).
        /// </summary>
        public static bool IsTestMode { get; set; }

        /// <summary>
        /// A model is started without a UI once made; a host that shows its UI sets StartedUI.
        /// </summary>
        public DynamoModelState State { get; set; } = DynamoModelState.StartedUIless;

        public DynamoScheduler Scheduler { get; } = new DynamoScheduler();
    }
}

namespace Dynamo.Scheduler
{
    /// <summary>
    /// The host's queue of engine tasks. The stand-in runs each graph at once on the caller's thread
    /// (<see cref="Dynamo.Graph.Workspaces.HomeWorkspaceModel.Run"/>), so it never holds a pending task.
    /// </summary>
    public partial class DynamoScheduler
    {
        public bool HasPendingTasks => false;
    }
}
