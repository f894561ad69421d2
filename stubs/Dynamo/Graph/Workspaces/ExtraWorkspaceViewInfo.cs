// Plain stand-in of the host's view data of a .dyn graph (its "View" section): the notes, each pinned to a node by id.
using System.Collections.Generic;

namespace Dynamo.Graph.Workspaces
{
    public partial class ExtraWorkspaceViewInfo
    {
        public List<ExtraNoteViewInfo> Notes { get; set; } = new List<ExtraNoteViewInfo>();
    }

    public partial class ExtraNoteViewInfo
    {
        public string Text { get; set; }

        /// <summary>
        /// The id of the node the note is pinned to; null for a free note.
        /// </summary>
        public string PinnedNode { get; set; }
    }
}
