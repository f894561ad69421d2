// Stand-in of GeometryPrimitives' Geometry.BCurve, which is not served: a B-spline curve by degree, knots, control points and weights.
using System.Collections.Generic;
using Autodesk.GeometryPrimitives.Dynamo.Math;
using Newtonsoft.Json.Linq;

namespace Autodesk.GeometryPrimitives.Dynamo.Geometry
{
    public class BCurve : Curve
    {
        internal const string TypeId = "autodesk.geometry:bcurve-1.0.0";

        public BCurve()
        {
        }

        public BCurve(JToken token) : base(token)
        {
            Degree = (int)token["degree"];
            Knots = token["knots"].ToObject<List<double>>();
            ControlPoints = ReadAll(token["controlPoints"], t => new Point3d(t));
            Weights = token["weights"].ToObject<List<double>>();
        }

        public int Degree { get; set; }
        public List<double> Knots { get; set; }
        public List<Point3d> ControlPoints { get; set; }
        public List<double> Weights { get; set; }

        protected override string TypeIdOf => TypeId;

        protected override void Write(JObject json)
        {
            json["degree"] = Degree;
            json["knots"] = new JArray(Knots);
            json["controlPoints"] = WriteAll(ControlPoints);
            json["weights"] = new JArray(Weights);
            base.Write(json);
        }
    }
}
