// Stand-in of ProtoGeometry's Autodesk.DesignScript.Geometry.Point, which is not served: a point by its coordinates.
namespace Autodesk.DesignScript.Geometry
{
    public class Point
    {
        private Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public static Point ByCoordinates(double x, double y, double z)
        {
            return new Point(x, y, z);
        }
    }
}
