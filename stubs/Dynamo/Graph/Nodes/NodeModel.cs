// Plain stand-in of the host's Dynamo.Graph.Nodes.NodeModel: a node of a graph, its input/output flags, its AI-change mark and the value a run left on it.
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using ProtoCore.Mirror;

namespace Dynamo.Graph.Nodes
{
    /// <summary>
    /// The state of a node.
    /// </summary>
    public enum ElementState
    {
        Dead,
        Active,
        Warning
    }

    /// <summary>
    /// The mark an AI turn leaves on a node it added or changed.
    /// </summary>
    public sealed class AIChangeMark
    {
        public AIChangeMark(string turnId)
        {
            TurnId = turnId;
        }

        public string TurnId { get; }
    }

    public abstract partial class NodeModel : ModelBase
    {
        private bool lacksValueAfterRun;

        public string Name { get; set; }

        /// <summary>
        /// Whether the node is an input: it gives a value of its own instead of one it receives.
        /// </summary>
        public virtual bool IsInputNode => false;

        /// <summary>
        /// Whether the node gives a value that can be shown as an output.
        /// </summary>
        public bool IsOutputNode => !IsInputNode;

        public bool IsSetAsInput { get; set; }
        public bool IsSetAsOutput { get; set; }

        /// <summary>
        /// The value the last run left on the node; null before a run.
        /// </summary>
        public MirrorData CachedValue { get; private set; }

        /// <summary>
        /// Warning while the node lacks a value it needs (see <see cref="LacksValue"/>), else Active.
        /// </summary>
        public ElementState State => LacksValue ? ElementState.Warning : ElementState.Active;

        /// <summary>
        /// The mark of the AI turn that last added or changed the node; null when it has none.
        /// </summary>
        public AIChangeMark AIChange { get; internal set; }

        /// <summary>
        /// An input lacks its value when it has none to give; any other node when the last run left it without one.
        /// </summary>
        private bool LacksValue => IsInputNode ? Evaluate(new object[0]) == null : lacksValueAfterRun;

        /// <summary>
        /// Sets a value of the node from its text form; a name the node has no value for, or a text that does not fit
        /// the value, changes nothing.
        /// </summary>
        protected internal virtual void UpdateValue(string name, string value)
        {
        }

        /// <summary>
        /// Reads what the node keeps in a .dyn beside its common fields; the base reads "Value" through
        /// <see cref="UpdateValue"/>.
        /// </summary>
        protected internal virtual void ReadJson(JObject node)
        {
            var value = node["Value"];
            if (value != null && value.Type != JTokenType.Null)
            {
                UpdateValue("Value", value is JValue plain
                    ? System.Convert.ToString(plain.Value, System.Globalization.CultureInfo.InvariantCulture)
                    : value.ToString(Newtonsoft.Json.Formatting.None));
            }
        }

        /// <summary>
        /// The value the node passes along its connectors, from the values that reached it: an input gives its
        /// own; another node passes the one it received, or the list of them when several reached it.
        /// </summary>
        protected internal virtual object Evaluate(IList<object> inputs)
        {
            switch (inputs.Count)
            {
                case 0:
                    return null;
                case 1:
                    return inputs[0];
                default:
                    var list = new ArrayList();
                    foreach (var input in inputs)
                    {
                        list.Add(input);
                    }
                    return list;
            }
        }

        /// <summary>
        /// Keeps the value a run computed for the node.
        /// </summary>
        protected internal virtual void OnEvaluated(object value)
        {
            CachedValue = new MirrorData(value);
            lacksValueAfterRun = !IsInputNode && value == null;
        }
    }
}
