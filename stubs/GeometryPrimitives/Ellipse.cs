// Stand-in of GeometryPrimitives' Geometry.Ellipse, which is not served: an ellipse or elliptic arc by center, normal, major radius and ratio.
using Autodesk.GeometryPrimitives.Dynamo.Math;
using Newtonsoft.Json.Linq;

namespace Autodesk.GeometryPrimitives.Dynamo.Geometry
{
    public class Ellipse : Curve
    {
        internal const string TypeId = "autodesk.geometry:ellipse-1.0.0";

        public Ellipse()
        {
        }

        public Ellipse(JToken token) : base(token)
        {
            Center = new Point3d(token["center"]);
            Normal = new Vector3d(token["normal"]);
            MajorRadius = new Vector3d(token["majorRadius"]);
            RadiusRatio = (double)token["radiusRatio"];
        }

        public Point3d Center { get; set; }
        public Vector3d Normal { get; set; }
        public Vector3d MajorRadius { get; set; }
        /// <summary>
        /// The minor radius over the major radius.
        /// </summary>
        public double RadiusRatio { get; set; }

        protected override string TypeIdOf => TypeId;

        protected override void Write(JObject json)
        {
            json["center"] = Center.ToJSON(false);
            json["normal"] = Normal.ToJSON(false);
            json["majorRadius"] = MajorRadius.ToJSON(false);
            json["radiusRatio"] = RadiusRatio;
            base.Write(json);
        }
    }
}
