// Plain stand-in of the host's Watch node (CoreNodeModels.Watch): shows the value that reached it in the last run.
using Dynamo.Graph.Nodes;

namespace CoreNodeModels
{
    public partial class Watch : NodeModel
    {
        /// <summary>
        /// The value that reached the node in the last run, as it came (a list of several as an ArrayList).
        /// </summary>
        public new object CachedValue { get; private set; }

        protected internal override void OnEvaluated(object value)
        {
            base.OnEvaluated(value);
            CachedValue = value;
        }
    }
}
