// Stand-in of GeometryPrimitives' Geometry.Plane, which is not served: a plane by origin, normal and u axis, with its u and v ranges.
using Autodesk.GeometryPrimitives.Dynamo.Components;
using Autodesk.GeometryPrimitives.Dynamo.Math;
using Newtonsoft.Json.Linq;

namespace Autodesk.GeometryPrimitives.Dynamo.Geometry
{
    public class Plane : Base
    {
        internal const string TypeId = "autodesk.geometry:plane-1.0.0";

        public Plane()
        {
        }

        public Plane(JToken token)
        {
            Origin = new Point3d(token["origin"]);
            Normal = new Vector3d(token["normal"]);
            UAxis = new Vector3d(token["uAxis"]);
            URange = new ParamRange(token["uRange"]);
            VRange = new ParamRange(token["vRange"]);
        }

        public Point3d Origin { get; set; }
        public Vector3d Normal { get; set; }
        public Vector3d UAxis { get; set; }
        public ParamRange URange { get; set; }
        public ParamRange VRange { get; set; }

        protected override string TypeIdOf => TypeId;

        protected override void Write(JObject json)
        {
            json["origin"] = Origin.ToJSON(false);
            json["normal"] = Normal.ToJSON(false);
            json["uAxis"] = UAxis.ToJSON(false);
            json["uRange"] = URange.ToJSON(false);
            json["vRange"] = VRange.ToJSON(false);
        }
    }
}
