/*
 * Wraps a native LibG Curve behind the DesignScript ICurveEntity interface. It forwards its
 * queries and operations to the wrapped curve and wraps the native results back into host objects.
 * Curve and surface results go through WrapAsEntity and are downcast with `as`. Points, vectors,
 * planes, coordinate systems and solids are wrapped by building the matching host type directly.
 * Most native lists returned by the curve become managed arrays and are disposed in using blocks
 * once converted. The static helpers convert between ICurveEntity arrays and native CurveLists,
 * and TessellateImpl streams the graphic item's line-strip data into a render package.
 */
using System;
using Autodesk.DesignScript.Interfaces;
using Autodesk.GeometryPrimitives.Dynamo.Geometry;
using DoubleArray = Autodesk.LibG.DoubleList;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PBG = Autodesk.GeometryPrimitives.Dynamo.Geometry;

namespace Autodesk.LibG
{
    public class CurveHost : GeometryHost, Autodesk.DesignScript.Interfaces.ICurveEntity
    {
        /// <summary>
        /// Typed as Curve so the members below can call curve operations without casting; the same
        /// reference is also handed to the GeometryHost base constructor.
        /// </summary>
        protected Curve _curve;

        public Curve Curve => _curve;

        /// <summary>
        /// Unwraps the native curve from a host. For an entity that is not a CurveHost or subclass,
        /// the `as` cast yields null and reading .Curve throws NullReferenceException, as it does
        /// for a null argument.
        /// </summary>
        public static Curve CurveFromICurveEntity(Autodesk.DesignScript.Interfaces.ICurveEntity c)
        {
            return (c as CurveHost).Curve;
        }

        /// <summary>
        /// Wraps each native curve through WrapAsEntity, keeping list order. An element whose
        /// wrapper is not an ICurveEntity becomes null in the array because of the `as` cast. An
        /// empty list gives an empty array. The caller keeps ownership of cl, and callers in this
        /// class dispose it right after the call.
        /// </summary>
        public static Autodesk.DesignScript.Interfaces.ICurveEntity[] ICurveEntityArrayFromCurveList(Autodesk.LibG.CurveList cl)
        {
            var curveList = new System.Collections.Generic.List<Autodesk.DesignScript.Interfaces.ICurveEntity>(cl.Count);
            foreach (var geom in cl)
            {
                curveList.Add(WrapAsEntity(geom) as Autodesk.DesignScript.Interfaces.ICurveEntity);
            }

            return curveList.ToArray();
        }

        /// <summary>
        /// Inverse of ICurveEntityArrayFromCurveList: every entity is unwrapped with
        /// CurveFromICurveEntity, so each must be a CurveHost. The new list is returned undisposed
        /// and belongs to the caller.
        /// </summary>
        internal static Autodesk.LibG.CurveList CurveListFromICurveEntityArray(Autodesk.DesignScript.Interfaces.ICurveEntity[] curves)
        {
            var cl = new CurveList();

            foreach (var c in curves)
            {
                cl.Add(CurveFromICurveEntity(c));
            }

            return cl;
        }

        /// <summary>
        /// Subclasses such as EllipseArcHost call this with their more specific curve type, so
        /// _curve and the subclass field refer to the same native object.
        /// </summary>
        public CurveHost(Curve curve) : base(curve)
        {
            _curve = curve;
        }

        public override IGeometryEntity Clone()
        {
            // Clones natively, views the copy as Geometry and casts it to Curve. The using blocks
            // dispose the clone and its Geometry view on exit; only the Curve.cast result is
            // wrapped, with WrapAsEntity choosing the host type.
            using (var g = _curve.clone())
            using (var gg = Geometry.cast(g))
                return WrapAsEntity(LibG.Curve.cast(gg));
        }

        /// <summary>
        /// Each read calls the native curve again and builds a new PointHost, so repeated reads
        /// return distinct wrapper objects.
        /// </summary>
        public Autodesk.DesignScript.Interfaces.IPointEntity StartPoint => new PointHost(_curve.start_point());

        public Autodesk.DesignScript.Interfaces.IPointEntity EndPoint => new PointHost(_curve.end_point());

        public bool IsClosed => _curve.is_closed();

        public bool IsPlanar => _curve.is_planar();

        public double Length => _curve.length();

        public Autodesk.DesignScript.Interfaces.IVectorEntity Normal => new VectorHost(_curve.normal());

        /// <summary>
        /// Converts the native approximation list to an array the same way
        /// ICurveEntityArrayFromCurveList does, then disposes the list when the using block exits.
        /// </summary>
        public Autodesk.DesignScript.Interfaces.ICurveEntity[] ApproximateWithArcAndLineSegments()
        {
            using (var cList = _curve.approximate_with_arc_and_line_segments())
            {
                var curveList = new System.Collections.Generic.List<Autodesk.DesignScript.Interfaces.ICurveEntity>(cList.Count);
                foreach (var geom in cList)
                {
                    curveList.Add(WrapAsEntity(geom) as Autodesk.DesignScript.Interfaces.ICurveEntity);
                }

                return curveList.ToArray();
            }
        }

        public double SegmentLengthAtParameter(double param)
        {
            return _curve.segment_length_at_parameter(param);
        }

        public double StartParameter()
        {
            return _curve.start_parameter();
        }

        public double EndParameter()
        {
            return _curve.end_parameter();
        }

        /// <summary>
        /// This curve is the receiver of the native join. The argument curves are unwrapped into a
        /// temporary CurveList, which is disposed after join returns, and the joined result is
        /// always wrapped as a PolyCurveHost. Every element of curves must be a CurveHost.
        /// </summary>
        public Autodesk.DesignScript.Interfaces.IPolyCurveEntity Join(Autodesk.DesignScript.Interfaces.ICurveEntity[] curves)
        {
            using (CurveList newCurves = new CurveList())
            {
                foreach (var c in curves)
                {
                    newCurves.Add(CurveFromICurveEntity(c));
                }

                return new PolyCurveHost(_curve.join(newCurves));
            }
        }

        public Autodesk.DesignScript.Interfaces.ICurveEntity Extend(double distance, Autodesk.DesignScript.Interfaces.IPointEntity pickSide)
        {
            Curve c = _curve.extend(distance, PointHost.WrapAsEntity(pickSide));
            return WrapAsEntity(c) as Autodesk.DesignScript.Interfaces.ICurveEntity;
        }

        public Autodesk.DesignScript.Interfaces.ICurveEntity ExtendEnd(double distance)
        {
            return WrapAsEntity(_curve.extend_end(distance)) as Autodesk.DesignScript.Interfaces.ICurveEntity;
        }

        public Autodesk.DesignScript.Interfaces.ICurveEntity ExtendStart(double distance)
        {
            return WrapAsEntity(_curve.extend_start(distance)) as Autodesk.DesignScript.Interfaces.ICurveEntity;
        }

        /// <summary>
        /// The three Extrude overloads differ only in which of distance and direction they pass.
        /// The native surface goes through WrapAsEntity, so the result is null if that wrapper is
        /// not an ISurfaceEntity.
        /// </summary>
        public Autodesk.DesignScript.Interfaces.ISurfaceEntity Extrude(double distance)
        {
            return (WrapAsEntity(_curve.extrude(distance)) as Autodesk.DesignScript.Interfaces.ISurfaceEntity);
        }

        public Autodesk.DesignScript.Interfaces.ISurfaceEntity Extrude(Autodesk.DesignScript.Interfaces.IVectorEntity direction)
        {
            return (WrapAsEntity(_curve.extrude(VectorHost.FromEntity(direction))) as Autodesk.DesignScript.Interfaces.ISurfaceEntity);
        }

        public Autodesk.DesignScript.Interfaces.ISurfaceEntity Extrude(Autodesk.DesignScript.Interfaces.IVectorEntity direction, double distance)
        {
            return (WrapAsEntity(_curve.extrude(VectorHost.FromEntity(direction), distance)) as Autodesk.DesignScript.Interfaces.ISurfaceEntity);
        }

        /// <summary>
        /// Unlike Extrude, the solid variants construct SolidHost directly instead of going through
        /// WrapAsEntity.
        /// </summary>
        public Autodesk.DesignScript.Interfaces.ISolidEntity ExtrudeAsSolid(double distance)
        {
            return new SolidHost(_curve.extrude_as_solid(distance));
        }

        public Autodesk.DesignScript.Interfaces.ISolidEntity ExtrudeAsSolid(Autodesk.DesignScript.Interfaces.IVectorEntity direction)
        {
            return new SolidHost(_curve.extrude_as_solid(VectorHost.FromEntity(direction)));
        }

        public Autodesk.DesignScript.Interfaces.ISolidEntity ExtrudeAsSolid(Autodesk.DesignScript.Interfaces.IVectorEntity direction, double distance)
        {
            return new SolidHost(_curve.extrude_as_solid(VectorHost.FromEntity(direction), distance));
        }

        /// <summary>
        /// Same as the two-argument overload with cutEndOff set to false.
        /// </summary>
        public Autodesk.DesignScript.Interfaces.ISurfaceEntity SweepAsSurface(Autodesk.DesignScript.Interfaces.ICurveEntity path)
        {
            return (WrapAsEntity(_curve.sweep_as_surface(CurveFromICurveEntity(path), false)) as Autodesk.DesignScript.Interfaces.ISurfaceEntity);
        }

        public Autodesk.DesignScript.Interfaces.ISurfaceEntity SweepAsSurface(Autodesk.DesignScript.Interfaces.ICurveEntity path, bool cutEndOff)
        {
            return (WrapAsEntity(_curve.sweep_as_surface(CurveFromICurveEntity(path), cutEndOff)) as Autodesk.DesignScript.Interfaces.ISurfaceEntity);
        }

        /// <summary>
        /// Passes cutEndOff as false, matching SweepAsSurface(path); the result is always wrapped
        /// as a SolidHost.
        /// </summary>
        public Autodesk.DesignScript.Interfaces.ISolidEntity SweepAsSolid(Autodesk.DesignScript.Interfaces.ICurveEntity path)
        {
            return new SolidHost(_curve.sweep_as_solid(CurveFromICurveEntity(path), false));
        }

        public Autodesk.DesignScript.Interfaces.ISolidEntity SweepAsSolid(Autodesk.DesignScript.Interfaces.ICurveEntity path, bool cutEndOff)
        {
            return new SolidHost(_curve.sweep_as_solid(CurveFromICurveEntity(path), cutEndOff));
        }

        public double SegmentLengthBetweenParameters(double startParam, double endParam)
        {
            return _curve.segment_length_between_parameters(startParam, endParam);
        }

        /// <summary>
        /// Makes the same native call as HorizontalFrameAtParameter, so both return the same frame
        /// for a given parameter.
        /// </summary>
        public Autodesk.DesignScript.Interfaces.ICoordinateSystemEntity HorizantalFrameAtParameter(double param)
        {
            return new CoordinateSystemHost(_curve.horizontal_frame_at_parameter(param));
        }

        public Autodesk.DesignScript.Interfaces.IVectorEntity NormalAtParameter(double param)
        {
            return new VectorHost(_curve.normal_at_parameter(param));
        }

        public Autodesk.DesignScript.Interfaces.IVectorEntity NormalAtParameter(double param, bool side)
        {
            return new VectorHost(_curve.normal_at_parameter(param, side));
        }

        /// <summary>
        /// Returns the single curve from the native single-result offset; OffsetMany returns the
        /// whole list produced by the other native offset.
        /// </summary>
        public Autodesk.DesignScript.Interfaces.ICurveEntity Offset(double distance)
        {
            return WrapAsEntity(_curve.offset_deprecate(distance)) as Autodesk.DesignScript.Interfaces.ICurveEntity;
        }

        public Autodesk.DesignScript.Interfaces.ICurveEntity[] OffsetMany(double distance, Autodesk.DesignScript.Interfaces.IVectorEntity planeNormal)
        {
            // A null planeNormal is passed to the native offset as null instead of being converted
            // through VectorHost.FromEntity.
            var plane = planeNormal != null ? VectorHost.FromEntity(planeNormal) : null;
            // The native result list is disposed once its curves have been wrapped into the
            // returned array.
            using (var cl = _curve.offset(distance, plane))
            {
                return ICurveEntityArrayFromCurveList(cl);
            }
        }

        public double ParameterAtSegmentLength(double segmentLength)
        {
            return _curve.parameter_at_segment_length(segmentLength);
        }

        public double ParameterAtChordLength(double chordLength, double parameter, bool forward)
        {
            return _curve.parameter_at_chord_length(chordLength, parameter, forward);
        }

        public double ParameterAtPoint(Autodesk.DesignScript.Interfaces.IPointEntity point)
        {
            return _curve.parameter_at_point(PointHost.WrapAsEntity(point));
        }

        /// <summary>
        /// The parameters are passed as a native DoubleList built from the array, and the resulting
        /// pieces are returned in list order.
        /// </summary>
        public Autodesk.DesignScript.Interfaces.ICurveEntity[] SplitByParameter(double[] parameters)
        {
            using (CurveList cl = _curve.split_by_parameter(new DoubleList(parameters)))
            {
                return ICurveEntityArrayFromCurveList(cl);
            }
        }

        public Autodesk.DesignScript.Interfaces.ICurveEntity[] SplitByPoints(Autodesk.DesignScript.Interfaces.IPointEntity[] points)
        {
            // Both the converted point list and the split result are disposed when the using
            // blocks exit, after the pieces have been wrapped.
            using (var pList = PointHost.PointPtrListFromIPointEntityArray(points))
            using (CurveList cl = _curve.split_by_points(pList))
            {
                return ICurveEntityArrayFromCurveList(cl);
            }
        }

        public Autodesk.DesignScript.Interfaces.ICurveEntity TrimByParameter(double startParameter, double endParameter)
        {
            return WrapAsEntity(_curve.trim_by_parameter(startParameter, endParameter)) as Autodesk.DesignScript.Interfaces.ICurveEntity;
        }

        public Autodesk.DesignScript.Interfaces.ICurveEntity TrimByStartParameter(double startParameter)
        {
            return WrapAsEntity(_curve.trim_by_start_parameter(startParameter)) as Autodesk.DesignScript.Interfaces.ICurveEntity;
        }

        public Autodesk.DesignScript.Interfaces.ICurveEntity TrimByEndParameter(double endParameter)
        {
            return WrapAsEntity(_curve.trim_by_end_parameter(endParameter)) as Autodesk.DesignScript.Interfaces.ICurveEntity;
        }

        /// <summary>
        /// Returns an array rather than one curve, converted from the list the native trim
        /// produces.
        /// </summary>
        public Autodesk.DesignScript.Interfaces.ICurveEntity[] TrimInteriorByParameter(double startParameter, double endParameter)
        {
            using (CurveList cl = _curve.trim_interior_by_parameter(startParameter, endParameter))
            {
                return ICurveEntityArrayFromCurveList(cl);
            }
        }

        /// <summary>
        /// Omits discardEvenSegments, so the native overload's own default applies; the next
        /// overload passes the flag explicitly.
        /// </summary>
        public Autodesk.DesignScript.Interfaces.ICurveEntity[] TrimSegmentsByParameter(double[] parameters)
        {
            using (CurveList cl = _curve.trim_segments_by_parameter(new DoubleList(parameters)))
            {
                return ICurveEntityArrayFromCurveList(cl);
            }
        }

        public Autodesk.DesignScript.Interfaces.ICurveEntity[] TrimSegmentsByParameter(double[] parameters, bool discardEvenSegments)
        {
            using (CurveList cl = _curve.trim_segments_by_parameter(new DoubleList(parameters), discardEvenSegments))
            {
                return ICurveEntityArrayFromCurveList(cl);
            }
        }

        /// <summary>
        /// The native patch surface is wrapped via WrapAsEntity; a wrapper that is not an
        /// ISurfaceEntity gives null.
        /// </summary>
        public Autodesk.DesignScript.Interfaces.ISurfaceEntity Patch()
        {
            return WrapAsEntity(_curve.patch()) as Autodesk.DesignScript.Interfaces.ISurfaceEntity;
        }

        /// <summary>
        /// The target geometry and direction are unwrapped to native objects. The projected results
        /// are converted to an IGeometryEntity array before the native list is disposed.
        /// </summary>
        public Autodesk.DesignScript.Interfaces.IGeometryEntity[] Project(Autodesk.DesignScript.Interfaces.IGeometryEntity iGeometryEntity, Autodesk.DesignScript.Interfaces.IVectorEntity iVectorEntity)
        {
            using (GeometryList gs = _curve.project(GeometryHost.GeometryFromIGeometryEntity(iGeometryEntity), VectorHost.FromEntity(iVectorEntity)))
            {
                return GeometryHost.IGeometryArrayFromGeometryList(gs);
            }
        }

        public Autodesk.DesignScript.Interfaces.IPointEntity PointAtSegmentLength(double segmentLength)
        {
            return new PointHost(_curve.point_at_segment_length(segmentLength));
        }

        /// <summary>
        /// Each native point in the list gets its own PointHost, in list order, before the using
        /// block disposes the list.
        /// </summary>
        public Autodesk.DesignScript.Interfaces.IPointEntity[] PointsAtEqualSegmentLength(int divisions)
        {
            using (PointPtrList pointPtrs = _curve.points_at_equal_segment_length(divisions))
            {
                var retPts = new System.Collections.Generic.List<Autodesk.DesignScript.Interfaces.IPointEntity>(pointPtrs.Count);
                foreach (Point p in pointPtrs)
                {
                    retPts.Add(new PointHost(p));
                }
                return retPts.ToArray();
            }
        }

        /// <summary>
        /// Uses the same conversion loop as PointsAtEqualSegmentLength, over the chord-length
        /// points.
        /// </summary>
        public Autodesk.DesignScript.Interfaces.IPointEntity[] PointsAtEqualChordLength(int divisions)
        {
            using (PointPtrList pointPtrs = _curve.points_at_equal_chord_length(divisions))
            {
                var retPts = new System.Collections.Generic.List<Autodesk.DesignScript.Interfaces.IPointEntity>(pointPtrs.Count);
                foreach (Point p in pointPtrs)
                {
                    retPts.Add(new PointHost(p));
                }
                return retPts.ToArray();
            }
        }

        public Autodesk.DesignScript.Interfaces.IPointEntity PointAtChordLength(double chordLength, double parameterLocation, bool forward)
        {
            return new PointHost(_curve.point_at_chord_length(chordLength, parameterLocation, forward));
        }

        /// <summary>
        /// The conversion to an array is left to PointHost.IPointEntityArrayFromPointPtrList rather
        /// than done in a local loop.
        /// </summary>
        public Autodesk.DesignScript.Interfaces.IPointEntity[] PointsAtSegmentLengthFromPoint(Autodesk.DesignScript.Interfaces.IPointEntity point, double segmentLength)
        {
            var plist = _curve.points_at_segment_length_from_point(PointHost.WrapAsEntity(point), segmentLength);
            return PointHost.IPointEntityArrayFromPointPtrList(plist);
        }

        public Autodesk.DesignScript.Interfaces.IPointEntity[] PointsAtChordLengthFromPoint(Autodesk.DesignScript.Interfaces.IPointEntity point, double chordLength)
        {
            var plist = _curve.points_at_chord_length_from_point(PointHost.WrapAsEntity(point), chordLength);
            return PointHost.IPointEntityArrayFromPointPtrList(plist);
        }

        public Autodesk.DesignScript.Interfaces.ICoordinateSystemEntity CoordinateSystemAtSegmentLength(double segmentLength)
        {
            return new CoordinateSystemHost(_curve.coordinate_system_at_segment_length(segmentLength));
        }
        public Autodesk.DesignScript.Interfaces.IPlaneEntity PlaneAtSegmentLength(double segmentLength)
        {
            return new PlaneHost(_curve.plane_at_segment_length(segmentLength));
        }

        public Autodesk.DesignScript.Interfaces.IPointEntity PointAtParameter(double param)
        {
            return new PointHost(_curve.point_at_parameter(param));
        }

        public Autodesk.DesignScript.Interfaces.ICoordinateSystemEntity CoordinateSystemAtParameter(double param)
        {
            return new CoordinateSystemHost(_curve.coordinate_system_at_parameter(param));
        }

        public Autodesk.DesignScript.Interfaces.IPlaneEntity PlaneAtParameter(double param)
        {
            return new PlaneHost(_curve.plane_at_parameter(param));
        }

        public Autodesk.DesignScript.Interfaces.ICurveEntity PullOntoPlane(Autodesk.DesignScript.Interfaces.IPlaneEntity plane)
        {
            Curve c = _curve.pull_onto_plane(PlaneHost.PlaneFromIPlaneEntity(plane));
            return WrapAsEntity(c) as Autodesk.DesignScript.Interfaces.ICurveEntity;
        }

        public Autodesk.DesignScript.Interfaces.ICurveEntity PullOntoSurface(Autodesk.DesignScript.Interfaces.ISurfaceEntity surface)
        {
            Curve c = _curve.pull_onto_surface(SurfaceHost.SurfaceFromISurfaceEntity(surface));
            return WrapAsEntity(c) as Autodesk.DesignScript.Interfaces.ICurveEntity;
        }

        /// <summary>
        /// Reverse is a static native method that takes the curve as its argument; the reversed
        /// result goes through WrapAsEntity.
        /// </summary>
        public Autodesk.DesignScript.Interfaces.ICurveEntity Reverse()
        {
            return WrapAsEntity(LibG.Curve.reverse(_curve)) as Autodesk.DesignScript.Interfaces.ICurveEntity;
        }

        public Autodesk.DesignScript.Interfaces.IVectorEntity TangentAtParameter(double param)
        {
            return new VectorHost(_curve.tangent_at_parameter(param));
        }

        /// <summary>
        /// The result is always wrapped as a NurbsCurveHost, without going through WrapAsEntity.
        /// </summary>
        public Autodesk.DesignScript.Interfaces.INurbsCurveEntity ToNurbsCurve()
        {
            return new NurbsCurveHost(_curve.to_nurbs_curve());
        }

        public Autodesk.DesignScript.Interfaces.ICoordinateSystemEntity HorizontalFrameAtParameter(double param)
        {
            return new CoordinateSystemHost(_curve.horizontal_frame_at_parameter(param));
        }

        /// <summary>
        /// Makes the same native pull as PullOntoPlane, but always wraps the result as a plain
        /// CurveHost instead of the host type WrapAsEntity would pick.
        /// </summary>
        public Autodesk.DesignScript.Interfaces.ICurveEntity CurveByPullingOntoPlane(Autodesk.DesignScript.Interfaces.IPlaneEntity plane)
        {
            return new CurveHost(_curve.pull_onto_plane(PlaneHost.PlaneFromIPlaneEntity(plane)));
        }

        public Autodesk.DesignScript.Interfaces.ICurveEntity Simplify(double tolerance)
        {
            return WrapAsEntity(_curve.simplify(tolerance)) as Autodesk.DesignScript.Interfaces.ICurveEntity;
        }

        /// <summary>
        /// Configures the graphic item, then streams its flattened line-strip data into the package
        /// in three passes: positions, colors and per-strip vertex counts. Only positions are
        /// multiplied by scaleFactor; colors and counts pass through unchanged.
        /// </summary>
        protected override void TessellateImpl(IRenderPackage package, double scaleFactor, double tol, int maxGridLines)
        {
            // The tolerance and grid-line limit are set before any vertex data is read from the
            // graphic item.
            _graphicItem.set_facet_tolerance(tol);
            _graphicItem.set_max_grid_lines(maxGridLines);
            using (DoubleArray vertices = _graphicItem.line_strip_vertices())
            {
                // Vertices arrive as a flat x, y, z sequence, so the loop steps by three. For
                // example, Count 6 with values 1,0,0,3,0,0 and scaleFactor 2 adds vertices (2,0,0)
                // and (6,0,0).
                for (int i = 0; i < vertices.Count; i += 3)
                {
                    package.AddLineStripVertex(vertices[i] * scaleFactor,
                                                vertices[i + 1] * scaleFactor,
                                                vertices[i + 2] * scaleFactor);
                }
            }

            using (Autodesk.LibG.UByteList colors = _graphicItem.line_strip_colors())
            {
                // Colors are stored as four bytes per vertex, so the index steps by four and each
                // group is passed as one vertex color.
                for (int i = 0; i < colors.Count; i += 4)
                {
                    package.AddLineStripVertexColor(colors[i], colors[i + 1], colors[i + 2], colors[i + 3]);
                }
            }

            using (Autodesk.LibG.SizeTList numVertices = _graphicItem.num_line_strip_vertices())
            {
                // Each entry is the vertex count of one strip. Convert.ToInt32 throws
                // OverflowException for a uint above int.MaxValue.
                foreach (uint end in numVertices)
                {
                    package.AddLineStripVertexCount(Convert.ToInt32(end));
                }
            }
        }
    }
}
