/*
 * A box read through its min and max corner points and a context coordinate system; it tests
 * points and other boxes and converts to a cuboid or a poly-surface.
 */
using System;
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface IBoundingBoxEntity : IDesignScriptEntity, IDisposable
    {
        IPointEntity MaxPoint { get; }
        IPointEntity MinPoint { get; }
        ICoordinateSystemEntity ContextCoordinateSystem { get; }
        bool Contains(IPointEntity point);
        IBoundingBoxEntity Intersection(IBoundingBoxEntity other);
        bool Intersects(IBoundingBoxEntity other);
        bool IsEmpty();
        ICuboidEntity ToCuboid();
        IPolySurfaceEntity ToPolySurface();
    }
}
