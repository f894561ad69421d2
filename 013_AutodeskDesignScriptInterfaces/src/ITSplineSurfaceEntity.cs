/*
 * Declares the operations of a T-spline surface: conversion to BRep topology or to a mesh, edits
 * that take the vertices, edges or faces to act on and return a surface, reflections, and
 * read-only state flags. The element types the edits take are the ones returned by the
 * ITSplineTopologyEntity arrays this interface inherits. Since each edit returns a surface, a
 * chain of edits passes each result on to the next call.
 */
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface ITSplineSurfaceEntity : ITSplineTopologyEntity
    {
        /// <summary>
        /// Every edit hands back a new surface; this one is left unchanged.
        /// </summary>
        ITopologyEntity[] ToBRep(bool matchTopology);
        /// <summary>
        /// Called with no arguments, ToMesh uses minSegments 1 and tolerance 0.01; the result is an
        /// IMeshEntity, not a T-spline.
        /// </summary>
        IMeshEntity ToMesh(int minSegments = 1, double tolerance = 0.01);
        /// <summary>
        /// Thicken takes either a scalar distance or a vector; in both overloads softEdges is true
        /// when left out.
        /// </summary>
        ITSplineSurfaceEntity Thicken(double distance, bool softEdges = true);
        ITSplineSurfaceEntity Thicken(IVectorEntity vector, bool softEdges = true);
        ITSplineSurfaceEntity CreaseEdges(ITSplineEdgeEntity[] edges);
        ITSplineSurfaceEntity UncreaseEdges(ITSplineEdgeEntity[] edges);
        ITSplineSurfaceEntity CreaseVertices(ITSplineVertexEntity[] vertices);
        ITSplineSurfaceEntity UncreaseVertices(ITSplineVertexEntity[] vertices);
        /// <summary>
        /// One overload takes a single group and an IPointEntity newPosition, the other takes two
        /// vertex groups; both take keepSubdCreases.
        /// </summary>
        ITSplineSurfaceEntity WeldVertices(ITSplineVertexEntity[] vertices, IPointEntity newPosition, bool keepSubdCreases);
        ITSplineSurfaceEntity WeldVertices(ITSplineVertexEntity[] firstGroup, ITSplineVertexEntity[] secondGroup, bool keepSubdCreases);
        /// <summary>
        /// Names no vertices, only a tolerance, which is 1e-05 when omitted.
        /// </summary>
        ITSplineSurfaceEntity WeldCoincidentVertices(double tolerance = 1e-05);
        ITSplineSurfaceEntity UnweldEdges(ITSplineEdgeEntity[] edges);
        ITSplineSurfaceEntity UnweldVertices(ITSplineVertexEntity[] vertices);
        /// <summary>
        /// The two CreateMatch overloads differ only in the second array, curves or BRep edges; the
        /// nine arguments after it are the same in both.
        /// </summary>
        ITSplineSurfaceEntity CreateMatch(ITSplineEdgeEntity[] tsEdges, ICurveEntity[] curves, int continuity, bool useArclength, bool useRefinement, int numRefinementSteps, double refinementTolerance, bool usePropagation, double widthOfPropagation, double scale, bool flipSourceTargetAlignment);
        ITSplineSurfaceEntity CreateMatch(ITSplineEdgeEntity[] tsEdges, IEdgeEntity[] brepEdges, int continuity, bool useArclength, bool useRefinement, int numRefinementSteps, double refinementTolerance, bool usePropagation, double widthOfPropagation, double scale, bool flipSourceTargetAlignment);
        ITSplineSurfaceEntity DeleteVertices(ITSplineVertexEntity[] vertices);
        ITSplineSurfaceEntity DeleteEdges(ITSplineEdgeEntity[] edges);
        ITSplineSurfaceEntity DeleteFaces(ITSplineFaceEntity[] faces);
        /// <summary>
        /// Returns a surface instead of switching this one, so IsInBoxMode must be read from the
        /// result.
        /// </summary>
        ITSplineSurfaceEntity EnableSmoothMode(bool enabled);
        /// <summary>
        /// Extrusion comes for edges or faces, along a direction vector or along a curve, each with
        /// an int spans.
        /// </summary>
        ITSplineSurfaceEntity ExtrudeEdges(ITSplineEdgeEntity[] edges, IVectorEntity direction, int spans);
        ITSplineSurfaceEntity ExtrudeFaces(ITSplineFaceEntity[] faces, IVectorEntity direction, int spans);
        ITSplineSurfaceEntity ExtrudeEdgesAlongCurve(ITSplineEdgeEntity[] edges, ICurveEntity curve, int spans);
        ITSplineSurfaceEntity ExtrudeFacesAlongCurve(ITSplineFaceEntity[] faces, ICurveEntity curve, int spans);
        ITSplineSurfaceEntity BevelEdges(ITSplineEdgeEntity[] edges, double percentage, int segments, bool keepOnFace, double roundness);
        ITSplineSurfaceEntity SlideEdges(ITSplineEdgeEntity[] edges, double amount, double roundness);
        ITSplineSurfaceEntity MergeEdges(ITSplineEdgeEntity[] firstGroup, ITSplineEdgeEntity[] secondGroup, bool insertCreases);
        /// <summary>
        /// The four Bridge methods differ only in whether each group holds faces or edges; the
        /// eight arguments after the groups are the same in all four.
        /// </summary>
        ITSplineSurfaceEntity BridgeFacesToFaces(ITSplineFaceEntity[] firstGroup, ITSplineFaceEntity[] secondGroup, ICurveEntity[] followCurves, int[] frameRotations, int[] spanCounts, bool cleanBorderBridges, bool keepSubdCreases, ITSplineVertexEntity[] firstAlignVertices, ITSplineVertexEntity[] secondAlignVertices, bool[] flipAlignemtFlags);
        ITSplineSurfaceEntity BridgeFacesToEdges(ITSplineFaceEntity[] firstGroup, ITSplineEdgeEntity[] secondGroup, ICurveEntity[] followCurves, int[] frameRotations, int[] spanCounts, bool cleanBorderBridges, bool keepSubdCreases, ITSplineVertexEntity[] firstAlignVertices, ITSplineVertexEntity[] secondAlignVertices, bool[] flipAlignemtFlags);
        ITSplineSurfaceEntity BridgeEdgesToFaces(ITSplineEdgeEntity[] firstGroup, ITSplineFaceEntity[] secondGroup, ICurveEntity[] followCurves, int[] frameRotations, int[] spanCounts, bool cleanBorderBridges, bool keepSubdCreases, ITSplineVertexEntity[] firstAlignVertices, ITSplineVertexEntity[] secondAlignVertices, bool[] flipAlignemtFlags);
        ITSplineSurfaceEntity BridgeEdgesToEdges(ITSplineEdgeEntity[] firstGroup, ITSplineEdgeEntity[] secondGroup, ICurveEntity[] followCurves, int[] frameRotations, int[] spanCounts, bool cleanBorderBridges, bool keepSubdCreases, ITSplineVertexEntity[] firstAlignVertices, ITSplineVertexEntity[] secondAlignVertices, bool[] flipAlignemtFlags);
        ITSplineSurfaceEntity FillHole(ITSplineEdgeEntity[] edges, int fillMethod, bool keepSubdCreases);
        /// <summary>
        /// The reflections have the type that the Reflections property returns.
        /// </summary>
        ITSplineSurfaceEntity AddReflections(ITSplineReflectionEntity[] reflections, bool weldSymmetricPortions, double weldTolerance);
        ITSplineSurfaceEntity RemoveReflections();
        ITSplineSurfaceEntity CompressIndexes();
        ITSplineSurfaceEntity SubdivideFaces(ITSplineFaceEntity[] faces, bool exact);
        ITSplineSurfaceEntity Interpolate(bool reverse);
        ITSplineSurfaceEntity PullVertices(ITSplineVertexEntity[] vertices, IGeometryEntity[] geometries, bool surfacePoints);
        ITSplineSurfaceEntity FlattenVertices(ITSplineVertexEntity[] vertices);
        ITSplineSurfaceEntity FlattenVertices(ITSplineVertexEntity[] vertices, IPlaneEntity parallelPlane);
        ITSplineSurfaceEntity DuplicateFaces(ITSplineFaceEntity[] faces);
        ITSplineSurfaceEntity FlipNormals();
        ITSplineSurfaceEntity MakeUniform();
        ITSplineSurfaceEntity Standardize();
        ITSplineSurfaceEntity MoveVertices(ITSplineVertexEntity[] vertices, IVectorEntity vector, bool onSurface);
        /// <summary>
        /// Describes this surface; after AddReflections or RemoveReflections, read it from the
        /// returned surface.
        /// </summary>
        ITSplineReflectionEntity[] Reflections { get; }
        /// <summary>
        /// Repair is typed IGeometryEntity rather than ITSplineSurfaceEntity, so test the result's
        /// type before treating it as a T-spline surface.
        /// </summary>
        IGeometryEntity Repair();
        /// <summary>
        /// These flags describe this surface only; an edit's result carries its own.
        /// </summary>
        bool IsInBoxMode { get; }
        bool IsExtractable { get; }
        bool IsClosed { get; }
        bool IsWaterTight { get; }
        bool IsStandard { get; }
    }
}
