// Plain stand-in of the host's record of an AI turn: which nodes one agent edit added or changed, and how many it deleted.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dynamo.Graph.Workspaces
{
    /// <summary>
    /// How an AI turn touched a node.
    /// </summary>
    public enum AIChangeKind
    {
        Added,
        Changed
    }

    /// <summary>
    /// A node an AI turn touched, by id, with how it was touched.
    /// </summary>
    public sealed class AITurnNode
    {
        public AITurnNode(Guid nodeId, AIChangeKind kind)
        {
            NodeId = nodeId;
            Kind = kind;
        }

        public Guid NodeId { get; }
        public AIChangeKind Kind { get; }
    }

    public sealed partial class AITurnSummary
    {
        public AITurnSummary(string turnId, IEnumerable<AITurnNode> nodes, int deletedNodeCount)
        {
            TurnId = turnId;
            Nodes = nodes.ToList();
            DeletedNodeCount = deletedNodeCount;
        }

        public string TurnId { get; }

        /// <summary>
        /// The nodes the turn added or changed, in the order it touched them.
        /// </summary>
        public IReadOnlyList<AITurnNode> Nodes { get; }

        public IEnumerable<Guid> NodeIds => Nodes.Select(n => n.NodeId);

        public int DeletedNodeCount { get; }
    }
}
