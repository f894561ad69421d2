// Stand-in of GeometryPrimitives' Math.Vector3d, which is not served: a vector by its components, in JSON as x, y, z.
using Autodesk.GeometryPrimitives.Dynamo.Components;
using Newtonsoft.Json.Linq;

namespace Autodesk.GeometryPrimitives.Dynamo.Math
{
    public class Vector3d : Base
    {
        internal const string TypeId = "autodesk.math:vector3d-1.0.0";

        public Vector3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Vector3d(JToken token) : this((double)token["x"], (double)token["y"], (double)token["z"])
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
