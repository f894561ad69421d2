// Plain stand-in of the host's geometry values: a point or vector, and a placement (a translation).
using System.Globalization;

namespace Autodesk.Revit.DB
{
    public class XYZ
    {
        public XYZ(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", X, Y, Z);
    }

    /// <summary>
    /// Only an origin is kept, unlike the host's Transform, which also has basis vectors.
    /// </summary>
    public class Transform
    {
        private Transform(XYZ origin)
        {
            Origin = origin;
        }

        public XYZ Origin { get; }

        public static Transform Identity => new Transform(new XYZ(0, 0, 0));

        public static Transform CreateTranslation(XYZ vector) => new Transform(vector);

        public override string ToString() => "translation " + Origin;
    }
}
