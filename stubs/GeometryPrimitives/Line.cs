// Stand-in of GeometryPrimitives' Geometry.Line, which is not served: a line by position and direction, bounded by its range.
using Autodesk.GeometryPrimitives.Dynamo.Math;
using Newtonsoft.Json.Linq;

namespace Autodesk.GeometryPrimitives.Dynamo.Geometry
{
    public class Line : Curve
    {
        internal const string TypeId = "autodesk.geometry:line-1.0.0";

        public Line()
        {
        }

        public Line(JToken token) : base(token)
        {
            Position = new Point3d(token["position"]);
            Direction = new Vector3d(token["direction"]);
        }

        public Point3d Position { get; set; }
        public Vector3d Direction { get; set; }

        protected override string TypeIdOf => TypeId;

        protected override void Write(JObject json)
        {
            json["position"] = Position.ToJSON(false);
            json["direction"] = Direction.ToJSON(false);
            base.Write(json);
        }
    }
}
