/*
 * A triangle mesh that is also a drawable IGraphicItem and a disposable entity. It exposes face
 * indices, vertex positions and normals, counts and measures, flattened coordinate streams, and
 * Boolean, repair, reshaping and transform operations.
 */
using System;
using System.Collections.Generic;
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface IMeshEntity : IGraphicItem, IDesignScriptEntity, IDisposable
    {
        /// <summary>
        /// Every operation below hands back a new mesh and leaves this one unchanged.
        /// </summary>
        IMeshEntity Clone();
        IIndexGroupEntity[] FaceIndices { get; }
        IVectorEntity[] VertexNormals { get; }
        IPointEntity[] VertexPositions { get; }
        int VertexCount { get; }
        int EdgeCount { get; }
        int TriangleCount { get; }
        double Volume { get; }
        double Area { get; }
        /// <summary>
        /// These are flat streams of doubles, three per vertex, six per edge and nine per triangle,
        /// so a two-triangle mesh gives 18 triangle numbers.
        /// </summary>
        IEnumerable<double> VerticesAsThreeNumbers { get; }
        IEnumerable<double> EdgesAsSixNumbers { get; }
        IEnumerable<double> TrianglesAsNineNumbers { get; }
        List<int> VertexIndicesByTri();
        ILineEntity[] Edges();
        ISurfaceEntity[] Triangles();
        IBoundingBoxEntity BoundingBox();
        IMeshEntity[] Explode();
        IVectorEntity[] TriangleNormals();
        IPointEntity[] TriangleCentroids();
        IMeshEntity BooleanUnion(IMeshEntity tool);
        IMeshEntity BooleanDifference(IMeshEntity tool);
        IMeshEntity BooleanIntersection(IMeshEntity tool);
        IMeshEntity Repair();
        IMeshEntity CloseCracks();
        IMeshEntity MakeWatertight();
        /// <summary>
        /// The defaults let MakeHollow() run with no arguments: one hole of radius 1.5, a wall of
        /// 2.0 and both resolutions at 128.
        /// </summary>
        IMeshEntity MakeHollow(int holeCount = 1, double holeRadius = 1.5, double wallThickness = 2.0, double solidResolution = 128, double meshResolution = 128);
        IMeshEntity GenerateSupport(double baseHeight = 0.4, double baseDiameter = 8.0, double postDiameter = 3.0, double tipHeight = 1.0, double tipDiameter = 0.5);
        IMeshEntity Reduce(double triangleCount);
        IMeshEntity Remesh();
        IMeshEntity Smooth(double scale = 4.0);
        IMeshEntity PlaneCut(IPlaneEntity plane, bool makeSolid = false);
        IPolyCurveEntity[] Intersect(IPlaneEntity intersectionPlane);
        IPointEntity Project(IPointEntity point, IVectorEntity dir);
        IPointEntity Nearest(IPointEntity point);
        IMeshEntity Mirror(IPlaneEntity mirrorPlane);
        IMeshEntity Rotate(IVectorEntity axis, double degrees = 0.0);
        /// <summary>
        /// Scale(2.0) binds to the one-factor overload, since C# prefers the overload that needs no
        /// defaults filled in; Scale() with no arguments is ambiguous between the two and does not
        /// compile.
        /// </summary>
        IMeshEntity Scale(double scaleFactor = 1.0);
        IMeshEntity Scale(double x = 1.0, double y = 1.0, double z = 1.0);
        IMeshEntity Translate(IVectorEntity vector);
        /// <summary>
        /// Translate(v) picks the one-argument overload above for the same reason, and
        /// Translate(1.0) can only bind the x, y, z form.
        /// </summary>
        IMeshEntity Translate(IVectorEntity vector, double distance = 0.0);
        IMeshEntity Translate(double x = 0.0, double y = 0.0, double z = 0.0);
    }
}
