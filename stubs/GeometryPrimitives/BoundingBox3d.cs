// Stand-in of GeometryPrimitives' Geometry.BoundingBox3d, which is not served: an axis-aligned box by its min and max corners.
using Autodesk.GeometryPrimitives.Dynamo.Components;
using Autodesk.GeometryPrimitives.Dynamo.Math;
using Newtonsoft.Json.Linq;

namespace Autodesk.GeometryPrimitives.Dynamo.Geometry
{
    public class BoundingBox3d : Base
    {
        internal const string TypeId = "autodesk.geometry:boundingbox3d-1.0.0";

        public BoundingBox3d()
        {
        }

        public BoundingBox3d(JToken token)
        {
            Min = new Point3d(token["min"]);
            Max = new Point3d(token["max"]);
        }

        public Point3d Min { get; set; }
        public Point3d Max { get; set; }

        protected override string TypeIdOf => TypeId;

        protected override void Write(JObject json)
        {
            json["min"] = Min.ToJSON(false);
            json["max"] = Max.ToJSON(false);
        }
    }
}
