// Plain stand-ins of the host's basic input nodes (CoreNodeModels.Input): a number, a string and a boolean, each set from its text form.
using System.Collections.Generic;
using System.Globalization;
using Dynamo.Graph.Nodes;

namespace CoreNodeModels.Input
{
    /// <summary>
    /// A number input; its text gives no value unless it reads as a number.
    /// </summary>
    public partial class DoubleInput : NodeModel
    {
        public string Value { get; set; } = "0";

        public override bool IsInputNode => true;

        protected internal override void UpdateValue(string name, string value)
        {
            if (name == "Value")
            {
                Value = value;
            }
        }

        protected internal override object Evaluate(IList<object> inputs)
        {
            return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var number) ? (object)number : null;
        }
    }

    public partial class StringInput : NodeModel
    {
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

    public partial class BoolSelector : NodeModel
    {
        public bool Value { get; set; }

        public override bool IsInputNode => true;

        protected internal override void UpdateValue(string name, string value)
        {
            if (name == "Value" && bool.TryParse(value, out var flag))
            {
                Value = flag;
            }
        }

        protected internal override object Evaluate(IList<object> inputs)
        {
            return Value;
        }
    }
}
