// Plain stand-in of the host's run settings of a graph: whether a run may be started (not while one is going).
namespace Dynamo.Graph.Workspaces
{
    public partial class RunSettings
    {
        public bool RunEnabled { get; set; } = true;
    }

    public partial class HomeWorkspaceModel
    {
        public RunSettings RunSettings { get; } = new RunSettings();
    }
}
