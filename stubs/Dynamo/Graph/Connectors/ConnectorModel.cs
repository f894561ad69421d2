// Plain stand-in of the host's Dynamo.Graph.Connectors.ConnectorModel: a wire that carries the value of one node to another.
using Dynamo.Graph.Nodes;

namespace Dynamo.Graph.Connectors
{
    public partial class ConnectorModel : ModelBase
    {
        public ConnectorModel(NodeModel start, NodeModel end)
        {
            Start = start;
            End = end;
        }

        /// <summary>
        /// The node whose value the connector carries.
        /// </summary>
        public NodeModel Start { get; }

        /// <summary>
        /// The node the value reaches.
        /// </summary>
        public NodeModel End { get; }
    }
}
