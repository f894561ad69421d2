// Plain stand-in of the host's Dynamo.Graph.Notes.NoteModel: a text note of a graph, which may be pinned to a node.
using Dynamo.Graph.Nodes;

namespace Dynamo.Graph.Notes
{
    public partial class NoteModel : ModelBase
    {
        public NoteModel(string text, NodeModel pinnedNode)
        {
            Text = text;
            PinnedNode = pinnedNode;
        }

        public string Text { get; set; }

        /// <summary>
        /// The node the note describes; null for a free note.
        /// </summary>
        public NodeModel PinnedNode { get; set; }
    }
}
