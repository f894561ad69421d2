// Plain stand-ins of the host's drop-down input (CoreNodeModels.DSDropDownBase): a list of named choices and the index of the chosen one, read from the graph.
using System.Collections.Generic;
using System.Linq;
using Dynamo.Graph.Nodes;
using Newtonsoft.Json.Linq;

namespace CoreNodeModels
{
    public partial class DynamoDropDownItem
    {
        public DynamoDropDownItem(string name, object item)
        {
            Name = name;
            Item = item;
        }

        public string Name { get; }

        /// <summary>
        /// The value the choice gives.
        /// </summary>
        public object Item { get; }
    }

    public abstract partial class DSDropDownBase : NodeModel
    {
        public List<DynamoDropDownItem> Items { get; } = new List<DynamoDropDownItem>();

        /// <summary>
        /// The index of the chosen item; -1 while none is chosen.
        /// </summary>
        public int SelectedIndex { get; set; } = -1;

        public override bool IsInputNode => true;

        /// <summary>
        /// Reads the "Items" (names, each giving itself as its value), then the value.
        /// </summary>
        protected internal override void ReadJson(JObject node)
        {
            foreach (var name in (node["Items"] as JArray ?? new JArray()).Select(i => (string)i))
            {
                Items.Add(new DynamoDropDownItem(name, name));
            }
            base.ReadJson(node);
        }

        /// <summary>
        /// Takes the index at the head of the text, as in "1" or "1:Floor"; -1 or below chooses none.
        /// </summary>
        protected internal override void UpdateValue(string name, string value)
        {
            if (name == "Value" && int.TryParse((value ?? string.Empty).Split(':')[0], out var index) && index < Items.Count)
            {
                SelectedIndex = index < 0 ? -1 : index;
            }
        }

        protected internal override object Evaluate(IList<object> inputs)
        {
            return SelectedIndex >= 0 ? Items[SelectedIndex].Item : null;
        }
    }

    /// <summary>
    /// A drop-down whose choices the graph lists.
    /// </summary>
    public partial class CustomSelection : DSDropDownBase
    {
    }
}
