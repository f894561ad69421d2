/*
 * A NURBS curve exposing its degree, periodic and rational flags, control points, knots and
 * weights, with separate periodic forms.
 */
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface INurbsCurveEntity : ICurveEntity
    {
        int Degree { get; }
        bool IsPeriodic { get; }
        bool IsRational { get; }
        IPointEntity[] ControlPoints();
        IPointEntity[] PeriodicControlPoints();
        double[] Knots();
        double[] PeriodicKnots();
        double[] Weights();
    }
}
