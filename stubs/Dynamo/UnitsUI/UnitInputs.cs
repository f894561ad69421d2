// Plain stand-ins of the host's unit inputs (UnitsUI) and the measures they give (DynamoUnits): a length, and a number in a chosen unit.
using System.Collections.Generic;
using System.Globalization;
using Dynamo.Graph.Nodes;
using Newtonsoft.Json.Linq;

namespace DynamoUnits
{
    public partial class Length
    {
        public Length(double unitValue)
        {
            UnitValue = unitValue;
        }

        /// <summary>
        /// The length in the unit it is shown in.
        /// </summary>
        public double UnitValue { get; }
    }

    public partial class Unit
    {
        public Unit(string typeId)
        {
            TypeId = typeId;
        }

        public string TypeId { get; }
    }
}

namespace UnitsUI
{
    public partial class LengthFromString : NodeModel
    {
        public DynamoUnits.Length Measure { get; set; } = new DynamoUnits.Length(0);

        public override bool IsInputNode => true;

        protected internal override void UpdateValue(string name, string value)
        {
            if (name == "Value" && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var length))
            {
                Measure = new DynamoUnits.Length(length);
            }
        }

        protected internal override object Evaluate(IList<object> inputs)
        {
            return Measure.UnitValue;
        }
    }

    public partial class UnitInput : NodeModel
    {
        public double Value { get; set; }

        /// <summary>
        /// The unit of the value, from the graph's "Unit".
        /// </summary>
        public DynamoUnits.Unit SelectedUnit { get; set; } = new DynamoUnits.Unit(string.Empty);

        public override bool IsInputNode => true;

        protected internal override void ReadJson(JObject node)
        {
            SelectedUnit = new DynamoUnits.Unit((string)node["Unit"] ?? string.Empty);
            base.ReadJson(node);
        }

        protected internal override void UpdateValue(string name, string value)
        {
            if (name == "Value" && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
            {
                Value = number;
            }
        }

        protected internal override object Evaluate(IList<object> inputs)
        {
            return Value;
        }
    }
}
