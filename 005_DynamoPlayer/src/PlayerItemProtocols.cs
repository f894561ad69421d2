/*
 * String keys and values of the JSON messages exchanged over the player websocket, where each
 * message is a flat string-to-string map. Generic keys and values cover the document name, the
 * startup process id and reasons a request is turned away. Item keys name the fields of a request
 * or a reply for one graph, item values name the actions and result codes, and node type values
 * name kinds of node input.
 */
namespace DynamoPlayer
{
    public class PlayerGenericKeys
    {
        public const string DocName = "docname";
        /// <summary>
        /// A message whose only key is "pid", such as {"pid":"4312"}, is the startup notification
        /// that PlayerServer hands to AppProcess.AcquireProcess.
        /// </summary>
        public const string ProcessId = "pid";
    }

    public class PlayerGenericValues
    {
        public const string UnsavedDoc = "unsaved";
        public const string NoDocument = "nulldoc";
        public const string CloseHostBeforeRun = "closehost";
        public const string ReviewInputsBeforeRun = "reviewinputs";
        /// <summary>
        /// Default rejection result that PlayerServer sends when the host already holds an item or
        /// refuses a new one.
        /// </summary>
        public const string HostIsBusy = "busy";
    }

    public class PlayerItemKeys
    {
        public const string Id = "id";
        public const string Path = "path";
        public const string FileContents = "filecontents";
        /// <summary>
        /// Chooses the item status in PlayerServer.SchedulePlayerItem; "clean" is honoured only as
        /// the single key of a message.
        /// </summary>
        public const string Action = "action";
        public const string Result = "result";
        public const string ResultDetails = "resultdetails";
        /// <summary>
        /// In a request its value is parsed as a bool into IncludeGraphInResult.
        /// </summary>
        public const string ResultGraph = "resultgraph";
        public const string NodeDetails = "nodedetails";
        public const string ActionNeeded = "actionneeded";
        public const string NodeToExecute = "nodetoexecuteid";
        public const string DependencyPath = "dependencypath";
        public const string IgnoreInputs = "ignoreinputs";
        public const string DbModeOnly = "dbmodeonly";

        /// <summary>
        /// A request with an id is parsed only when it has at most 8 entries: id, path, action,
        /// dependencypath, ignoreinputs, resultgraph, dbmodeonly and nodedetails make 8 and pass,
        /// while adding filecontents makes 9 and the message is dropped.
        /// </summary>
        public const int MaxKeysAccepted = 8;//see SchedulePlayerItem, you need to be in sync with adding new keys/values to the protocol
    }

    public class PlayerItemValues
    {
        /// <summary>
        /// Of the item values, SchedulePlayerItem handles play, edit, nodeinfo, executenode and
        /// save inside a full request, and clean alone.
        /// </summary>
        public const string Play = "play";
        public const string PlayCompletedOk = "success";
        public const string PlayCompletedWithErrors = "errors";
        public const string WorkspaceError = "workspaceerror";

        public const string Edit = "edit";
        public const string EditCompleted = "editcompleted";

        public const string NodeInfo = "nodeinfo";
        public const string NodeInfoCompleted = "nodeinfocompleted";

        public const string ExecuteNode = "executenode";
        public const string NodeExecuted = "nodeexecuted";

        public const string Clean = "clean";
        public const string CleanCompletedOk = "cleanok";

        public const string Save = "save";
        public const string SaveOk = "saveok";
        public const string SaveFailed = "savefailed";
    }

    public class PlayerItemNodeTypeValues
    {
        public const string Unsupported = "unsupported";
        public const string Edit = "edit";
        public const string String = "string";
        public const string Bool = "bool";
        public const string Slider = "slider";
        public const string Selector = "selector";
        public const string Dropdown = "dropdown";
        public const string Length = "length";
        public const string Filename = "filename";
        public const string Directory = "directory";
        public const string Watch = "watch";
        public const string Unit = "unit";
    }
}
