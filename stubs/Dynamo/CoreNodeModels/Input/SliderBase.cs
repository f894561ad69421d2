// Plain stand-ins of the host's slider inputs (CoreNodeModels.Input): a value with its range and step, read from the graph.
using System;
using System.Collections.Generic;
using System.Globalization;
using Dynamo.Graph.Nodes;
using Newtonsoft.Json.Linq;

namespace CoreNodeModels.Input
{
    public abstract partial class SliderBase<T> : NodeModel where T : IComparable<T>
    {
        public T Value { get; set; }
        public T Min { get; set; }
        public T Max { get; set; }
        public T Step { get; set; }

        public override bool IsInputNode => true;

        /// <summary>
        /// Reads "Min", "Max" and "Step" where the graph gives them, then the value.
        /// </summary>
        protected internal override void ReadJson(JObject node)
        {
            Min = node["Min"] != null ? node["Min"].ToObject<T>() : Min;
            Max = node["Max"] != null ? node["Max"].ToObject<T>() : Max;
            Step = node["Step"] != null ? node["Step"].ToObject<T>() : Step;
            base.ReadJson(node);
        }

        protected internal override void UpdateValue(string name, string value)
        {
            try
            {
                if (name == "Value")
                {
                    Value = (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
                }
            }
            catch (Exception e) when (e is FormatException || e is OverflowException || e is InvalidCastException)
            {
            }
        }

        protected internal override object Evaluate(IList<object> inputs)
        {
            return Value;
        }
    }

    public partial class IntegerSlider : SliderBase<int>
    {
        public IntegerSlider()
        {
            Max = 100;
            Step = 1;
        }
    }

    public partial class DoubleSlider : SliderBase<double>
    {
        public DoubleSlider()
        {
            Max = 100;
            Step = 0.1;
        }
    }
}
