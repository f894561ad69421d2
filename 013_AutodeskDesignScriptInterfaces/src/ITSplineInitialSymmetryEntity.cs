/*
 * Read-only symmetry flags for the X, Y and Z axes, a radial flag and a count of radial symmetry
 * faces.
 */
using System;
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface ITSplineInitialSymmetryEntity : IDesignScriptEntity, IDisposable
    {
        bool XAxis { get; }
        bool YAxis { get; }
        bool ZAxis { get; }
        bool IsRadial { get; }
        int RadialSymmetryFaces { get; }
    }
}
