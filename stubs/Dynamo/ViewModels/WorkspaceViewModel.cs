// Plain stand-in of the host's Dynamo.ViewModels.WorkspaceViewModel: a node view model for each node of the workspace, the nodes the view was last fitted to, and the reading of a .dyn's view data.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Dynamo.Graph.Nodes;
using Dynamo.Graph.Workspaces;
using Newtonsoft.Json.Linq;

namespace Dynamo.ViewModels
{
    public partial class WorkspaceViewModel : ViewModelBase
    {
        public WorkspaceViewModel(WorkspaceModel model, DynamoViewModel dynamoViewModel)
        {
            Model = model;
            DynamoViewModel = dynamoViewModel;
            Nodes = new ObservableCollection<NodeViewModel>(model.Nodes.Select(n => new NodeViewModel(n)));
            model.NodeAdded += node => Nodes.Add(new NodeViewModel(node));
            model.NodeRemoved += node =>
            {
                foreach (var viewModel in Nodes.Where(n => n.NodeModel == node).ToList())
                {
                    Nodes.Remove(viewModel);
                }
            };
        }

        public WorkspaceModel Model { get; }

        public DynamoViewModel DynamoViewModel { get; }

        public ObservableCollection<NodeViewModel> Nodes { get; }

        /// <summary>
        /// The nodes the view was last fitted to; empty before any fit.
        /// </summary>
        public IReadOnlyList<NodeModel> NodesInView { get; private set; } = new List<NodeModel>();

        public void FitViewToNodes(IEnumerable<NodeModel> nodes)
        {
            NodesInView = nodes.ToList();
        }

        /// <summary>
        /// Reads the "View" section of a .dyn's JSON: its "Notes", each with its "Text" and the "PinnedNode" id.
        /// </summary>
        public static ExtraWorkspaceViewInfo ExtraWorkspaceViewInfoFromJson(string json)
        {
            var view = JObject.Parse(json)["View"] as JObject;
            var info = new ExtraWorkspaceViewInfo();
            foreach (var note in (view?["Notes"] as JArray ?? new JArray()).OfType<JObject>())
            {
                info.Notes.Add(new ExtraNoteViewInfo
                {
                    Text = (string)note["Text"],
                    PinnedNode = (string)note["PinnedNode"]
                });
            }
            return info;
        }
    }
}
