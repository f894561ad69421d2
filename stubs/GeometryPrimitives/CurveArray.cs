// Stand-in of GeometryPrimitives' Design.CurveArray, which is not served: an ordered list of curve primitives.
using System.Collections.Generic;
using Autodesk.GeometryPrimitives.Dynamo.Geometry;

namespace Autodesk.GeometryPrimitives.Dynamo.Design
{
    public class CurveArray : List<Curve>
    {
    }
}
