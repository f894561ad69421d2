// Stand-in of GeometryPrimitives' Geometry.Curve, which is not served: the base of the curve primitives, with their range.
using System;
using System.Collections.Generic;
using Autodesk.GeometryPrimitives.Dynamo.Components;
using Newtonsoft.Json.Linq;

namespace Autodesk.GeometryPrimitives.Dynamo.Geometry
{
    public abstract class Curve : Base
    {
        private static readonly Dictionary<string, Func<JToken, Curve>> readers = new Dictionary<string, Func<JToken, Curve>>
        {
            [Line.TypeId] = t => new Line(t),
            [Circle.TypeId] = t => new Circle(t),
            [Ellipse.TypeId] = t => new Ellipse(t),
            [BCurve.TypeId] = t => new BCurve(t),
            [Polyline.TypeId] = t => new Polyline(t),
            [CompositeCurve.TypeId] = t => new CompositeCurve(t),
        };

        protected Curve()
        {
        }

        protected Curve(JToken token)
        {
            if (token["range"] is JObject range)
                Range = new ParamRange(range);
        }

        public ParamRange Range { get; set; }

        /// <summary>
        /// Reads a curve written with its "$typeid"; an unknown or missing id throws.
        /// </summary>
        internal static Curve FromJSON(JToken token)
        {
            var typeId = (string)token["$typeid"];
            if (typeId == null || !readers.TryGetValue(typeId, out var read))
                throw new ArgumentException($"Unknown curve type id '{typeId}'");
            return read(token);
        }

        protected override void Write(JObject json)
        {
            if (Range != null)
                json["range"] = Range.ToJSON(false);
        }
    }
}
