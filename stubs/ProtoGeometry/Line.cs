// Stand-in of ProtoGeometry's Autodesk.DesignScript.Geometry.Line, which is not served: a line between two points.
namespace Autodesk.DesignScript.Geometry
{
    public class Line
    {
        private Line(Point startPoint, Point endPoint)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public Point StartPoint { get; }
        public Point EndPoint { get; }

        public static Line ByStartPointEndPoint(Point startPoint, Point endPoint)
        {
            return new Line(startPoint, endPoint);
        }
    }
}
