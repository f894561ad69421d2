// Stand-in of GeometryPrimitives' Geometry.BSurface, which is not served: a B-spline surface by degrees, knots, a u-major control net and weights.
using System.Collections.Generic;
using Autodesk.GeometryPrimitives.Dynamo.Components;
using Autodesk.GeometryPrimitives.Dynamo.Math;
using Newtonsoft.Json.Linq;

namespace Autodesk.GeometryPrimitives.Dynamo.Geometry
{
    public class BSurface : Base
    {
        internal const string TypeId = "autodesk.geometry:bsurface-1.0.0";

        public BSurface()
        {
        }

        public BSurface(JToken token)
        {
            UDegree = (int)token["uDegree"];
            VDegree = (int)token["vDegree"];
            UKnots = token["uKnots"].ToObject<List<double>>();
            VKnots = token["vKnots"].ToObject<List<double>>();
            ControlPoints = ReadAll(token["controlPoints"], t => new Point3d(t));
            Weights = token["weights"].ToObject<List<double>>();
            URange = new ParamRange(token["uRange"]);
            VRange = new ParamRange(token["vRange"]);
        }

        public int UDegree { get; set; }
        public int VDegree { get; set; }
        public List<double> UKnots { get; set; }
        public List<double> VKnots { get; set; }
        public List<Point3d> ControlPoints { get; set; }
        public List<double> Weights { get; set; }
        public ParamRange URange { get; set; }
        public ParamRange VRange { get; set; }

        protected override string TypeIdOf => TypeId;

        protected override void Write(JObject json)
        {
            json["uDegree"] = UDegree;
            json["vDegree"] = VDegree;
            json["uKnots"] = new JArray(UKnots);
            json["vKnots"] = new JArray(VKnots);
            json["controlPoints"] = WriteAll(ControlPoints);
            json["weights"] = new JArray(Weights);
            json["uRange"] = URange.ToJSON(false);
            json["vRange"] = VRange.ToJSON(false);
        }
    }
}
