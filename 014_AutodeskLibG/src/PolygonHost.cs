/*
 * Wraps a LibG Polygon as an IPolygonEntity on top of PolyCurveHost, so the polygon also acts as a
 * poly curve over the same native object. It adds polygon queries such as corners, center, self
 * intersections, plane deviation and point containment. Serialization goes through a closed
 * GeometryPrimitives Polyline of the polygon's points. Reading a polyline back gives a Polygon
 * when it is closed and an open PolyCurve otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.DesignScript.Interfaces;
using Autodesk.DesignScript.Runtime;
using Autodesk.DesignScript.Geometry;
using Autodesk.DesignScript.Geometry.Tessellation;
using Autodesk.DesignScript.Geometry.Tessellation.Extensions;
using LibGCoordinateSystem =  Autodesk.LibG.CoordinateSystem;
using PolyCurveHost = Autodesk.LibG.PolyCurveHost;

using Autodesk.LibG;

using Autodesk.GeometryPrimitives;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace Autodesk.LibG
{
    public class PolygonHost : PolyCurveHost, IPolygonEntity
    {
        /// <summary>
        /// This is the same native object as the base fields, kept typed as Polygon.
        /// </summary>
        protected Polygon _polygon;


		#region constructor(s)
		public PolygonHost(Polygon p)
			: base(p)
		{
			_polygon = p;
		}

		#endregion

		#region overrides
		public override IGeometryEntity Clone()
		{
			using var clone = _polygon.clone();
			using var clonedLibGGeometry = Geometry.cast(clone);
			return new PolygonHost(Polygon.cast(clonedLibGGeometry));
		}

		#endregion

		#region interface methods


		public double PlaneDeviation
        {
            get { return _polygon.plane_deviation(); }
        }

        public IPlaneEntity Plane
        {
            // The plane comes from base_plane and is wrapped in a new PlaneHost on every read.
            get { return new PlaneHost(_polygon.base_plane()); }
        }
        /// <summary>
        /// new hides PolyCurveHost.Points, so the member that runs depends on the reference's
        /// static type. This one reads the points from the Polygon-typed field.
        /// </summary>
        public new IPointEntity[] Points
        {
            get { return PointHost.IPointEntityArrayFromPointPtrList(_polygon.points()); }
        }
        public IPointEntity[] Corners()
        {
            return PointHost.IPointEntityArrayFromPointPtrList(_polygon.corners());
        }
        public IPointEntity? Center()
        {
            return new PointHost(_polygon.center());
        }
        public IPointEntity[] SelfIntersections()
        {
            return PointHost.IPointEntityArrayFromPointPtrList(_polygon.self_intersections());
        }
        public bool ContainmentTest(IPointEntity point)
        {
            // point must be a PointHost; otherwise the as cast yields null and the member access
            // throws.
            return _polygon.containment_test((point as PointHost).Point);
        }

        #endregion

        #region Serialization
        /// <summary>
        /// Unlike PolyCurveHost.ToJson, there is no fallback here, so an exception from ToPrim
        /// propagates to the caller.
        /// </summary>
        public override string ToJson(double scaleFactor)
		{
			var polyLine = ToPrim(_polygon, scaleFactor);
			return polyLine.ToJSON(true).ToString(Newtonsoft.Json.Formatting.None);
		}

		internal static Curve FromJsonPolyline(JToken token, double scaleFactor)
		{
			var value = new Autodesk.GeometryPrimitives.Dynamo.Geometry.Polyline(token);
			return ToLibG(value, scaleFactor);
		}

		internal static Autodesk.GeometryPrimitives.Dynamo.Geometry.Polyline ToPrim(Polygon polygon, double scaleFactor)
		{
			var pointList = new List<Autodesk.GeometryPrimitives.Dynamo.Math.Point3d>();
            foreach (var point in polygon.points())
            {
                pointList.Add(PointHost.ToPrim(point, scaleFactor));
            }
			
			// Closed is set to true here, so a polygon written by ToPrim reads back through ToLibG
			// as a Polygon, not a PolyCurve.
			var polyline = new Autodesk.GeometryPrimitives.Dynamo.Geometry.Polyline
			{
				Closed = true,
				Points = pointList
			};
            // The parameter range is copied as implicit from the native range bounds, as for poly
            // curves.
            polyline.Range = new Autodesk.GeometryPrimitives.Dynamo.Geometry.ParamRange(Autodesk.GeometryPrimitives.Dynamo.Geometry.ParamRange.RangeType.Implicit, polygon.asm_range_low(), polygon.asm_range_high());
			return polyline;
		}

        internal static Curve ToLibG(Autodesk.GeometryPrimitives.Dynamo.Geometry.Polyline value, double scaleFactor)
		{
			var pointList = new PointList(value.Points.Count);
            foreach (var point in value.Points)
            {
                pointList.Add(PointHost.ToLibG(point, scaleFactor));
            }
			
            // Only Closed picks the result type, and the converted point list is the same either
            // way. For example, a closed three-point polyline gives a triangle Polygon, while an
            // open one gives a two-segment PolyCurve.
            if (value.Closed)
            {
                return Polygon.by_points(pointList);
            }
            else
            {
                return PolyCurve.by_points(pointList);
            }
		}
        #endregion
    }
}
