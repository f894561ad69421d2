// Plain stand-in of the host's Dynamo.ViewModels.NodeViewModel: the view model of a node, which counts the halo replays asked of it (the stand-in draws nothing).
using Dynamo.Graph.Nodes;

namespace Dynamo.ViewModels
{
    public partial class NodeViewModel : ViewModelBase
    {
        public NodeViewModel(NodeModel nodeModel)
        {
            NodeModel = nodeModel;
        }

        public NodeModel NodeModel { get; }

        /// <summary>
        /// How many times the AI halo was replayed on the node.
        /// </summary>
        public int AIHaloGlowReplays { get; private set; }

        public void ReplayAIHaloGlow()
        {
            AIHaloGlowReplays++;
        }
    }
}
