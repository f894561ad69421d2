// Plain stand-in of the host's Dynamo.Models.DynamoModel: the preferences and the current graph, which it opens from a .dyn file or its JSON text.
using System.IO;
using Dynamo.Configuration;
using Dynamo.Graph.Workspaces;

namespace Dynamo.Models
{
    public partial class DynamoModel
    {
        public DynamoModel()
        {
            PreferenceSettings = new PreferenceSettings();
            CurrentWorkspace = new HomeWorkspaceModel();
        }

        public PreferenceSettings PreferenceSettings { get; }

        public WorkspaceModel CurrentWorkspace { get; private set; }

        /// <summary>
        /// Opens the .dyn graph at the path as the current workspace (see <see cref="HomeWorkspaceModel.FromJson"/>).
        /// The stand-in never runs a graph by itself, so every graph is opened as if in manual execution mode.
        /// </summary>
        public void OpenFileFromPath(string filePath, bool forceManualExecutionMode = false)
        {
            CurrentWorkspace = HomeWorkspaceModel.FromJson(File.ReadAllText(filePath), filePath);
        }

        /// <summary>
        /// Opens the .dyn graph given as JSON as the current workspace, with no file behind it (011's runner).
        /// </summary>
        public void OpenFileFromJson(string json)
        {
            CurrentWorkspace = HomeWorkspaceModel.FromJson(json, null);
        }
    }
}
