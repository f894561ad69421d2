// Stand-in of GeometryPrimitives' Geometry.Polyline, which is not served: straight segments through points, open or closed.
using System.Collections.Generic;
using Autodesk.GeometryPrimitives.Dynamo.Math;
using Newtonsoft.Json.Linq;

namespace Autodesk.GeometryPrimitives.Dynamo.Geometry
{
    public class Polyline : Curve
    {
        internal const string TypeId = "autodesk.geometry:polyline-1.0.0";

        public Polyline()
        {
        }

        public Polyline(JToken token) : base(token)
        {
            Closed = (bool)token["closed"];
            Points = ReadAll(token["points"], t => new Point3d(t));
        }

        public bool Closed { get; set; }
        public List<Point3d> Points { get; set; }

        protected override string TypeIdOf => TypeId;

        protected override void Write(JObject json)
        {
            json["closed"] = Closed;
            json["points"] = WriteAll(Points);
            base.Write(json);
        }
    }
}
