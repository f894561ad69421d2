// Plain stand-in of the host's Dynamo.Models.DynamoModel: the preferences and the current graph, which it opens from a .dyn file.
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
            OpenFromJson(File.ReadAllText(filePath), filePath);
        }

        private void OpenFromJson(string json, string fileName)
        {
            CurrentWorkspace = HomeWorkspaceModel.FromJson(json, fileName);
        }
    }
}
