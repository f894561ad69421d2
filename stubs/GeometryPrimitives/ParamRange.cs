// Stand-in of GeometryPrimitives' Geometry.ParamRange, which is not served: the kind and bounds of a parameter range.
using System;
using Autodesk.GeometryPrimitives.Dynamo.Components;
using Newtonsoft.Json.Linq;

namespace Autodesk.GeometryPrimitives.Dynamo.Geometry
{
    public class ParamRange : Base
    {
        internal const string TypeId = "autodesk.geometry:paramrange-1.0.0";

        public enum RangeType
        {
            Auto,
            Param,
            Angle,
            Manual,
            Implicit,
            UnclosedRange,
            RANGE_EXPLICIT
        }

        public ParamRange(RangeType type, double low, double high)
        {
            Type = type;
            Low = low;
            High = high;
        }

        public ParamRange(JToken token)
            : this(Enum.Parse<RangeType>((string)token["type"]), (double)token["low"], (double)token["high"])
        {
        }

        public RangeType Type { get; }
        public double Low { get; }
        public double High { get; }

        protected override string TypeIdOf => TypeId;

        protected override void Write(JObject json)
        {
            json["type"] = Type.ToString();
            json["low"] = Low;
            json["high"] = High;
        }
    }
}
