/*
 * Wraps a LibG PolyCurve as a DesignScript IPolyCurveEntity. Each interface call is forwarded to
 * the native object, and native results are wrapped back into host types such as PolyCurveHost,
 * CurveHost, PlaneHost and PointHost. The same PolyCurve is handed to the CurveHost base and kept
 * in _polyCurve, so base curve operations and the members here act on one native object.
 * Serialization goes through GeometryPrimitives: ToJson converts the segments to a primitive
 * CompositeCurve with ToPrim, and FromJsonCompositeCurve rebuilds a PolyCurve from one with
 * ToLibG, which joins the converted segments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.DesignScript.Interfaces;
using Autodesk.DesignScript.Runtime;
using Autodesk.DesignScript.Geometry;
using Autodesk.DesignScript.Geometry.Tessellation;
using Autodesk.DesignScript.Geometry.Tessellation.Extensions;
using List = System.Collections.Generic.List<double>;

using Autodesk.LibG;

using Autodesk.GeometryPrimitives;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace Autodesk.LibG
{
    public class PolyCurveHost : CurveHost, IPolyCurveEntity
    {
        #region fields

        /// <summary>
        /// This is the same instance passed to the base constructor, kept typed as PolyCurve so
        /// poly-curve calls need no cast.
        /// </summary>
        protected PolyCurve _polyCurve;
        public PolyCurve PolyCurve
        {
            get { return _polyCurve; }
        }
        #endregion

        #region constructor(s)
        public PolyCurveHost(PolyCurve poly)
            : base(poly)
        {
            _polyCurve = poly;
        }

        #endregion

        #region overrides
        /// <summary>
        /// Every element must be a PolyCurveHost. The as cast yields null for any other entity, and
        /// reading PolyCurve from that null throws NullReferenceException. The list is sized to the
        /// array length and keeps the array's order.
        /// </summary>
        internal static PolyCurveList? PolyCurveListFromIPolyCurveEntityArray(IPolyCurveEntity[] curves)
        {
            var pcList = new PolyCurveList(curves.Length);
            foreach (var polyCurve in curves)
            {
                pcList.Add((polyCurve as PolyCurveHost).PolyCurve);
            }

            return pcList;
        }

        /// <summary>
        /// The native clone and its Geometry-typed cast are disposed when the method returns. Only
        /// the PolyCurve-typed cast is wrapped in the new host.
        /// </summary>
        public override IGeometryEntity Clone()
        {
            using var clone = _polyCurve.clone();
            using var clonedLibGGeometry = Geometry.cast(clone);
            return new PolyCurveHost(PolyCurve.cast(clonedLibGGeometry));
        }
        #endregion

        #region interface methods

        public IPointEntity[] Points
        {
            get { return PointHost.IPointEntityArrayFromPointPtrList(_polyCurve.points()) ; }
        }
        public int NumberOfCurves
        {
            // Convert.ToInt32 is a checked conversion, so a count outside the int range throws
            // OverflowException instead of wrapping.
            get { return Convert.ToInt32(_polyCurve.number_of_curves()); }
        }
        public ICurveEntity[] Curves()
        {
            // The native curve list is disposed after its items have been wrapped into curve
            // entities.
            using var clist = _polyCurve.curves();
            return CurveHost.ICurveEntityArrayFromCurveList(clist);
        }
        public ICurveEntity? CurveAtIndex(int index, bool endOrStart)
        {
            // Index and endOrStart pass straight to the native call, and the result is wrapped as
            // a plain CurveHost whatever its concrete curve type.
            var c = _polyCurve.curve_at_index(index, endOrStart);
            return new CurveHost(c);
        }
        public double Width(ICoordinateSystemEntity coordinateSystem)
        {
            // coordinateSystem must be a CoordinateSystemHost; otherwise the as cast gives null
            // and the member access throws. Height below has the same requirement.
            return _polyCurve.get_width((coordinateSystem as CoordinateSystemHost).CoordinateSystem);
        }
        public double Height(ICoordinateSystemEntity coordinateSystem)
        {
            return _polyCurve.get_height((coordinateSystem as CoordinateSystemHost).CoordinateSystem);
        }
        public IPlaneEntity? BasePlane()
        {
            var pln = _polyCurve.base_plane();
            return new PlaneHost(pln);
        }
        /// <summary>
        /// Each extend, close, fillet and heal call wraps the native result in a new PolyCurveHost;
        /// _polyCurve itself is never reassigned.
        /// </summary>
        public IPolyCurveEntity? ExtendWithEllipse(double length, double radius1, double radius2, double endEllipseParameter, bool endOrStart)
        {
            var pc = _polyCurve.extend_with_ellipse(length, radius1, radius2, endEllipseParameter, endOrStart);
            return new PolyCurveHost(pc);
        }
        public IPolyCurveEntity? ExtendWithArc(double length, double radius, bool endOrStart)
        {
            var pc = _polyCurve.extend_with_arc(length, radius, endOrStart);
            return new PolyCurveHost(pc);
        }
        public IPolyCurveEntity? CloseWithLine()
        {
            var pc = _polyCurve.close_with_line();
            return new PolyCurveHost(pc);
        }
        public IPolyCurveEntity? CloseWithLineAndTangentArcs(double radiusAtStart, double radiusAtEnd)
        {
            var pc = _polyCurve.close_with_line_and_tangent_arcs(radiusAtStart, radiusAtEnd);
            return new PolyCurveHost(pc);
        }
        public ICurveEntity? Offset(double distance, bool extendCircular)
        {
            // This offset returns a single result through offset_deprecate. The result goes
            // through GeometryHost.WrapAsEntity, and the as cast returns null if the wrapped
            // entity is not an ICurveEntity.
            var offsetCurve = _polyCurve.offset_deprecate(distance, extendCircular);
            return GeometryHost.WrapAsEntity(offsetCurve) as ICurveEntity;
        }
        public ICurveEntity[] OffsetMany([Scaling(Scaling.ScalingDimensionEnum.Linear)] double signedDistance, bool extendCircular, IVectorEntity? planeNormal)
        {
            // A null planeNormal is passed to the native offset as null; otherwise it is converted
            // with VectorHost.FromEntity.
            var legacyPlaneNormal = planeNormal != null ? VectorHost.FromEntity(planeNormal) : null;

            // Unlike Offset, this returns every curve the native offset produces, and the native
            // list is disposed once the curves are wrapped.
            using var clist = _polyCurve.offset(signedDistance, extendCircular, legacyPlaneNormal);
            return CurveHost.ICurveEntityArrayFromCurveList(clist);
        }
        public IPolyCurveEntity?  Fillet(double radius, bool rightSide)
        {
            var pc = _polyCurve.fillet(radius, rightSide);
            return new PolyCurveHost(pc);
        }
        public IPolyCurveEntity? Heal(double trimLength = 0)
        {
            // trimLength defaults to 0 and is passed unchanged to the native heal.
            var healedPolyCurve = _polyCurve.heal(trimLength);
            return new PolyCurveHost(healedPolyCurve);
			
		}
        #endregion

        #region Serialization

        /// <summary>
        /// Any exception from ToPrim falls back to the CurveHost serialization, so such a poly
        /// curve is still written in the base curve form. This includes the NotSupportedException
        /// thrown for a segment type it cannot map.
        /// </summary>
        public override string ToJson(double scaleFactor)
		{
			try
			{
				var compositeCurve = ToPrim(_polyCurve, scaleFactor);
                // ToJSON(true) output is written without indentation.
                return compositeCurve.ToJSON(true).ToString(Newtonsoft.Json.Formatting.None);
            }
            catch
            {
                return base.ToJson(scaleFactor);
            }
		}

        internal static PolyCurve FromJsonCompositeCurve(JToken token, double scaleFactor)
		{
			// The composite curve is parsed from the token first; ToLibG then converts its
			// segments and joins them.
			var compositeCurve = new Autodesk.GeometryPrimitives.Dynamo.Geometry.CompositeCurve(token);

            return ToLibG(compositeCurve, scaleFactor);
        }

		internal static Autodesk.GeometryPrimitives.Dynamo.Geometry.CompositeCurve ToPrim(PolyCurve polycurve, double scaleFactor)
		{
			var segments = new Autodesk.GeometryPrimitives.Dynamo.Design.CurveArray();

            // IsSupported checks every segment type before any conversion starts. The switch below
            // then maps the same four type names to their primitive forms.
            if (IsSupported(polycurve.curves()) == true)
            {
                foreach (var curve in polycurve.curves())
                {
                    var type = curve.type_name();
                    switch (type)
                    {
                        case "Line":
                            var line = Line.cast(curve);
                            var lineNet = LineHost.ToPrim(line, scaleFactor);
                            segments.Add(lineNet);
                            break;
                        case "NurbsCurve":
                            var nurb = BSplineCurve.cast(curve);
                            var bcurve = NurbsCurveHost.ToPrim(nurb, scaleFactor);
                            segments.Add(bcurve);
                            break;
                        // Arcs become primitive circles through ArcHost.ToPrim, and ToLibG reads
                        // such circles back through CircleHost.
                        case "Arc":
                            var arc = Arc.cast(curve);
                            var circle = ArcHost.ToPrim(arc, scaleFactor);
                            segments.Add(circle);
                            break;
                        // Elliptical arcs map through EllipseArcHost, and they come back from
                        // primitive ellipses through EllipseHost.
                        case "EllipseArc":
                            var ellipseArc = EllipseArc.cast(curve);
                            var ellipse = EllipseArcHost.ToPrim(ellipseArc, scaleFactor);
                            segments.Add(ellipse);
                            break;
                        default:
                            throw new NotSupportedException();
                    }
                }
            }
            else
            {
                throw new NotSupportedException();
            }

            var compositeCurve = new Autodesk.GeometryPrimitives.Dynamo.Geometry.CompositeCurve
            {
                Curves = segments
            };
            // The range is marked implicit and copied from the native asm_range_low and
            // asm_range_high values, so the parameter span travels with the segments.
            compositeCurve.Range = new Autodesk.GeometryPrimitives.Dynamo.Geometry.ParamRange(Autodesk.GeometryPrimitives.Dynamo.Geometry.ParamRange.RangeType.Implicit, polycurve.asm_range_low(), polycurve.asm_range_high());
            return compositeCurve;
		}

		/// <summary>
		/// Returns false at the first segment whose type name is not Line, NurbsCurve, Arc or
		/// EllipseArc. An empty list returns true.
		/// </summary>
		internal static bool IsSupported(CurveList crvs)
		{
			var supported = true;
            foreach (var curve in crvs)
            {
                var type = curve.type_name();
                if (type != "Line" && type != "NurbsCurve" && type != "Arc" && type != "EllipseArc")
                {
                    supported = false;
                    break;
                }
            }
			return supported;
		}

        internal static PolyCurve ToLibG(Autodesk.GeometryPrimitives.Dynamo.Geometry.CompositeCurve value, double scaleFactor)
		{
			// The list is sized to the primitive curve count. Segments are matched by their
			// primitive runtime type and added in order.
			var curveArray = new CurveList(value.Curves.Count);
            foreach (var item in value.Curves)
            {
                switch (item)
                {
                    case Autodesk.GeometryPrimitives.Dynamo.Geometry.Line l:
                        var line = LineHost.ToLibG(l, scaleFactor);
                        curveArray.Add(line);
                        break;
                    case Autodesk.GeometryPrimitives.Dynamo.Geometry.BCurve b:
                        var nurb = NurbsCurveHost.ToLibG(b, scaleFactor);
                        curveArray.Add(nurb);
                        break;
                    case Autodesk.GeometryPrimitives.Dynamo.Geometry.Circle c:
                        var arc = CircleHost.ToLibG(c, scaleFactor);
                        curveArray.Add(arc);
                        break;
                    case Autodesk.GeometryPrimitives.Dynamo.Geometry.Ellipse e:
                        var arcellipse = EllipseHost.ToLibG(e, scaleFactor);
                        curveArray.Add(arcellipse);
                        break;
                    default:
                        // Any other primitive type aborts the whole conversion, so no partial poly
                        // curve is returned.
                        throw new Exception("Unsupported curve type found within composite curve");
                }
            }
            // The converted segments are joined into one PolyCurve in list order, with the fixed
            // value 0.001 passed to by_joined_curves.
            return PolyCurve.by_joined_curves(curveArray, 0.001);
		}

        #endregion
    }
}
