// Stand-in of GeometryPrimitives' Math.Point3d, which is not served: a point by its coordinates, in JSON as x, y, z.
using Autodesk.GeometryPrimitives.Dynamo.Components;
using Newtonsoft.Json.Linq;

namespace Autodesk.GeometryPrimitives.Dynamo.Math
{
    public class Point3d : Base
    {
        internal const string TypeId = "autodesk.math:point3d-1.0.0";

        public Point3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Point3d(JToken token) : this((double)token["x"], (double)token["y"], (double)token["z"])
        {
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        protected override string TypeIdOf => TypeId;

        protected override void Write(JObject json)
        {
            json["x"] = X;
            json["y"] = Y;
            json["z"] = Z;
        }
    }
}
