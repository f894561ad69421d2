// Plain stand-in of the host's Dynamo.Graph.Workspaces.WorkspaceModel: a graph's nodes, connectors and notes, their events, and the record of AI turns.
using System;
using System.Collections.Generic;
using System.Linq;
using Dynamo.Graph.Connectors;
using Dynamo.Graph.Nodes;
using Dynamo.Graph.Notes;

namespace Dynamo.Graph.Workspaces
{
    public abstract partial class WorkspaceModel
    {
        private readonly List<NodeModel> nodes = new List<NodeModel>();
        private readonly List<ConnectorModel> connectors = new List<ConnectorModel>();
        private readonly List<NoteModel> notes = new List<NoteModel>();
        private readonly List<AITurnSummary> aiTurns = new List<AITurnSummary>();

        /// <summary>
        /// The path the graph was opened from; null for a new graph.
        /// </summary>
        public string FileName { get; set; }

        public IEnumerable<NodeModel> Nodes => nodes;
        public IEnumerable<ConnectorModel> Connectors => connectors;
        public IEnumerable<NoteModel> Notes => notes;

        public event Action<NodeModel> NodeAdded;
        public event Action<NodeModel> NodeRemoved;

        /// <summary>
        /// Raised when the graph is cleared; nothing clears one here, so it keeps no handler.
        /// </summary>
        public event Action NodesCleared { add { } remove { } }

        /// <summary>
        /// Raised when an AI turn is recorded or the AI changes are cleared.
        /// </summary>
        public event Action AIChangesUpdated;

        public void AddNode(NodeModel node)
        {
            nodes.Add(node);
            NodeAdded?.Invoke(node);
        }

        /// <summary>
        /// Removes the node with its connectors.
        /// </summary>
        public void RemoveNode(NodeModel node)
        {
            if (!nodes.Remove(node))
            {
                return;
            }

            connectors.RemoveAll(c => c.Start == node || c.End == node);
            NodeRemoved?.Invoke(node);
        }

        public ConnectorModel AddConnector(NodeModel start, NodeModel end)
        {
            var connector = new ConnectorModel(start, end);
            connectors.Add(connector);
            return connector;
        }

        /// <summary>
        /// Records an AI turn: marks each node it added or changed with the turn and keeps its summary as the latest.
        /// </summary>
        public void RecordAITurn(string turnId, IEnumerable<KeyValuePair<NodeModel, AIChangeKind>> changes, int deletedNodeCount)
        {
            var touched = new List<AITurnNode>();
            foreach (var change in changes)
            {
                change.Key.AIChange = new AIChangeMark(turnId);
                touched.Add(new AITurnNode(change.Key.GUID, change.Value));
            }

            aiTurns.Add(new AITurnSummary(turnId, touched, deletedNodeCount));
            AIChangesUpdated?.Invoke();
        }

        /// <summary>
        /// The recorded AI turns, oldest first.
        /// </summary>
        public IReadOnlyList<AITurnSummary> GetAITurnSummaries()
        {
            return aiTurns.ToList();
        }

        /// <summary>
        /// Removes the AI marks of the nodes and the recorded turns.
        /// </summary>
        public void ClearAIChanges()
        {
            foreach (var node in nodes)
            {
                node.AIChange = null;
            }

            aiTurns.Clear();
            AIChangesUpdated?.Invoke();
        }

        /// <summary>
        /// Applies the view data of the graph's file: its notes, pinned to the nodes they name.
        /// </summary>
        public void UpdateWithExtraWorkspaceViewInfo(ExtraWorkspaceViewInfo workspaceViewInfo)
        {
            if (workspaceViewInfo == null)
            {
                return;
            }

            notes.Clear();
            foreach (var note in workspaceViewInfo.Notes)
            {
                var pinned = Guid.TryParse(note.PinnedNode, out var pinnedId)
                    ? nodes.FirstOrDefault(n => n.GUID == pinnedId)
                    : null;
                notes.Add(new NoteModel(note.Text, pinned));
            }
        }
    }
}
