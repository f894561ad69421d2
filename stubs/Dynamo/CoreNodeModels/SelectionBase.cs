// Plain stand-ins of the host's selection inputs (CoreNodeModels.SelectionBase): the ids of the elements chosen in the host, set from a comma-separated text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using Dynamo.Graph;
using Dynamo.Graph.Nodes;

namespace CoreNodeModels
{
    public abstract partial class SelectionBase<TSelection, TResult> : NodeModel
    {
        private List<TSelection> selection = new List<TSelection>();

        public override bool IsInputNode => true;

        public IEnumerable<TSelection> Selection => selection;

        /// <summary>
        /// What the node shows: the selected ids, or that nothing is selected.
        /// </summary>
        public string Text => selection.Count == 0
            ? "Nothing selected"
            : string.Join(",", selection.Select(s => Convert.ToString(s, CultureInfo.InvariantCulture)));

        /// <summary>
        /// Selects the elements whose ids the text lists, separated by commas; an empty text selects nothing.
        /// </summary>
        public void Select(object parameters)
        {
            selection = (Convert.ToString(parameters, CultureInfo.InvariantCulture) ?? string.Empty)
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(id => (TSelection)Convert.ChangeType(id.Trim(), typeof(TSelection), CultureInfo.InvariantCulture))
                .ToList();
        }

        protected internal override void UpdateValue(string name, string value)
        {
            if (name == "Value")
            {
                Select(value);
            }
        }

        /// <summary>
        /// Writes an "instance" element with the "id" of each selected element.
        /// </summary>
        protected override void SerializeCore(XmlElement element, SaveContext context)
        {
            foreach (var item in selection)
            {
                var instance = element.OwnerDocument.CreateElement("instance");
                instance.SetAttribute("id", Convert.ToString(item, CultureInfo.InvariantCulture));
                element.AppendChild(instance);
            }
        }

        protected internal override object Evaluate(IList<object> inputs)
        {
            return selection.Count == 0 ? null : new ArrayList(selection);
        }
    }

    /// <summary>
    /// A selection of host elements by their ids.
    /// </summary>
    public partial class ElementSelection : SelectionBase<string, string>
    {
    }
}
