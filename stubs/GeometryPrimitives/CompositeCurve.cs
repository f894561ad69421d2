// Stand-in of GeometryPrimitives' Geometry.CompositeCurve, which is not served: curves joined end to end, each kept with its "$typeid".
using Autodesk.GeometryPrimitives.Dynamo.Design;
using Newtonsoft.Json.Linq;

namespace Autodesk.GeometryPrimitives.Dynamo.Geometry
{
    public class CompositeCurve : Curve
    {
        internal const string TypeId = "autodesk.geometry:compositecurve-1.0.0";

        public CompositeCurve()
        {
        }

        public CompositeCurve(JToken token) : base(token)
        {
            Curves = new CurveArray();
            foreach (var curve in token["curves"])
                Curves.Add(FromJSON(curve));
        }

        public CurveArray Curves { get; set; }

        protected override string TypeIdOf => TypeId;

        protected override void Write(JObject json)
        {
            var curves = new JArray();
            foreach (var curve in Curves)
                curves.Add(curve.ToJSON(true));
            json["curves"] = curves;
            base.Write(json);
        }
    }
}
