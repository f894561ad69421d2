/*
 * Data types for one scheduled player item and its outcome. PlayerServer.SchedulePlayerItem fills
 * a PlayerItemDescriptor from a client request and sets its Status to a waiting state before
 * adding it to the host's list, and PlayerHost.HasPlayerItemsWaiting reads Status back.
 * PlayerItemExecutionResult holds the three result strings that match the result keys.
 */
namespace DynamoPlayer
{
    public class PlayerItemExecutionResult
    {
        public string Result { get; set; }
        public string ResultDetails { get; set; }
        public string ResultGraph { get; set; }
    }

    public class PlayerItemDescriptor
    {
        public PlayerItemDescriptor()
        {
            Status = ProcessingStatus.None;
            IgnoreInputs = false;
            IncludeGraphInResult = false;
            DbModeOnly = false;
        }

        public string Id { get; set; }
        public string Path { get; set; }
        public string FileContents { get; set; }
        public string ProcessingResult { get; set; }
        public ProcessingStatus Status { get; set; }
        public string NodeToExecuteId { get; set; }
        public string NodeDetails { get; set; }
        public string DependencyPath { get; set; }
        public bool IgnoreInputs { get; set; }
        public bool IncludeGraphInResult { get; set; }
        public bool DbModeOnly { get; set; }

        /// <summary>
        /// Each action has a waiting state and an in-progress state, and the second pair of names
        /// are aliases with equal values: WaitForRun and VerificationRequest are 1, Running and
        /// VerificationStarted are 2, then WaitForEdit is 3, up to Cleaning at 10. Because aliases
        /// share a value, a switch cannot list both names of a pair as cases, and ToString may
        /// print either name.
        /// </summary>
        public enum ProcessingStatus
        {
            None,

            WaitForRun,
            Running,
            VerificationRequest = WaitForRun,
            VerificationStarted = Running,

            WaitForEdit,
            Editing,
            EditRequest = WaitForEdit,
            EditInProgress = Editing,

            WaitForNodesInfo,
            NodesInfoRetrieving,
            NodeInfoRequested = WaitForNodesInfo,
            NodeInfoStarted = NodesInfoRetrieving,

            WaitForNodeExecution,
            NodeExecuting,
            NodeExecutionRequest = WaitForNodeExecution,
            NodeExecutionStarted = NodeExecuting,

            WaitForClean,
            Cleaning,
            CloseRequested = WaitForClean,
            CloseStarted = Cleaning,

            /// <summary>
            /// Following the aliases, Cancelled is 11, WaitForSave 12 and Saving 13.
            /// </summary>
            Cancelled,

            WaitForSave,
            Saving
        }
    }
}
