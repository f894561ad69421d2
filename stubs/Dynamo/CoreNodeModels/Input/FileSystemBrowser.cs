// Plain stand-ins of the host's file and directory path inputs (CoreNodeModels.Input): a path, set from its text.
using System.Collections.Generic;
using Dynamo.Graph.Nodes;

namespace CoreNodeModels.Input
{
    public abstract partial class FileSystemBrowser : NodeModel
    {
        /// <summary>
        /// The chosen path; empty while none is chosen.
        /// </summary>
        public string Value { get; set; } = string.Empty;

        public override bool IsInputNode => true;

        protected internal override void UpdateValue(string name, string value)
        {
            if (name == "Value")
            {
                Value = value ?? string.Empty;
            }
        }

        protected internal override object Evaluate(IList<object> inputs)
        {
            return Value;
        }
    }

    public partial class Filename : FileSystemBrowser
    {
    }

    public partial class DirectoryBrowser : FileSystemBrowser
    {
    }
}
