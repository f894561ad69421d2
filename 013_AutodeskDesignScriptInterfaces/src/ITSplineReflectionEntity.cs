using System;
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface ITSplineReflectionEntity : IDesignScriptEntity, IDisposable
    {
        bool IsRadial { get; }
        int SegmentsCount { get; }
        /// <summary>
        /// The angle between two radial segments, in degrees.
        /// </summary>
        double SegmentAngle { get; }
        IPlaneEntity Plane { get; }
        IVectorEntity Axis { get; }
    }
}
