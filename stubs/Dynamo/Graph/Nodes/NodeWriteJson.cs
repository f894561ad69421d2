// Plain stand-in of how the host's nodes write their values to .dyn JSON: each writes what its ReadJson reads back, an input its own value, any other node the value the last run left on it.
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Dynamo.Graph.Nodes
{
    public abstract partial class NodeModel
    {
        /// <summary>
        /// Writes the node's "Value", when it has one: an input its own, any other node the one the last run left on
        /// it. A node that keeps more than that value writes it itself.
        /// </summary>
        protected internal virtual void WriteJson(JObject node)
        {
            var value = IsInputNode ? Evaluate(new object[0]) : CachedValue?.Data;
            if (value != null)
            {
                node["Value"] = JToken.FromObject(value);
            }
        }
    }
}

namespace CoreNodeModels.Input
{
    public partial class DoubleInput
    {
        protected internal override void WriteJson(JObject node)
        {
            node["Value"] = Value;
        }
    }

    public abstract partial class SliderBase<T>
    {
        protected internal override void WriteJson(JObject node)
        {
            node["Value"] = JToken.FromObject(Value);
            node["Min"] = JToken.FromObject(Min);
            node["Max"] = JToken.FromObject(Max);
            node["Step"] = JToken.FromObject(Step);
        }
    }
}

namespace CoreNodeModels
{
    public abstract partial class DSDropDownBase
    {
        protected internal override void WriteJson(JObject node)
        {
            node["Items"] = new JArray(Items.Select(i => i.Name));
            node["Value"] = SelectedIndex;
        }
    }

    public abstract partial class SelectionBase<TSelection, TResult>
    {
        protected internal override void WriteJson(JObject node)
        {
            node["Value"] = string.Join(",", Selection.Select(s => System.Convert.ToString(s, CultureInfo.InvariantCulture)));
        }
    }
}

namespace UnitsUI
{
    public partial class UnitInput
    {
        protected internal override void WriteJson(JObject node)
        {
            node["Value"] = Value;
            node["Unit"] = SelectedUnit.TypeId;
        }
    }
}
