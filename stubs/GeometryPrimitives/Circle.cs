// Stand-in of GeometryPrimitives' Geometry.Circle, which is not served: a circle or arc by center, normal and radius vector.
using Autodesk.GeometryPrimitives.Dynamo.Math;
using Newtonsoft.Json.Linq;

namespace Autodesk.GeometryPrimitives.Dynamo.Geometry
{
    public class Circle : Curve
    {
        internal const string TypeId = "autodesk.geometry:circle-1.0.0";

        public Circle()
        {
        }

        public Circle(JToken token) : base(token)
        {
            Center = new Point3d(token["center"]);
            Normal = new Vector3d(token["normal"]);
            Radius = new Vector3d(token["radius"]);
        }

        public Point3d Center { get; set; }
        public Vector3d Normal { get; set; }
        /// <summary>
        /// From the center to the point at angle zero of the range.
        /// </summary>
        public Vector3d Radius { get; set; }

        protected override string TypeIdOf => TypeId;

        protected override void Write(JObject json)
        {
            json["center"] = Center.ToJSON(false);
            json["normal"] = Normal.ToJSON(false);
            json["radius"] = Radius.ToJSON(false);
            base.Write(json);
        }
    }
}
