/*
 * A NURBS surface with a degree, a periodic flag and a control-point count in each of U and V; its
 * control points and weights come back as jagged arrays.
 */
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface INurbsSurfaceEntity : ISurfaceEntity
    {
        int DegreeU { get; }
        int DegreeV { get; }
        bool IsPeriodicInU { get; }
        bool IsPeriodicInV { get; }
        bool IsRational { get; }
        int NumControlPointsU { get; }
        int NumControlPointsV { get; }
        IPointEntity[][] ControlPoints();
        double[] UKnots();
        double[] VKnots();
        double[][] Weights();
    }
}
