/*
 * Wraps a B-spline curve so it can be read through the curve-entity interface and converted to and
 * from a JSON primitive. The properties and array accessors pass straight through to the stored
 * curve, turning native lists into arrays. For JSON, ToPrim copies the degree, knots, weights,
 * scaled control points and parameter range into a BCurve. ToLibG rebuilds a native curve from
 * such a value, and FromJsonBCurve parses a token into a BCurve before handing it to ToLibG.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.DesignScript.Interfaces;
using Autodesk.GeometryPrimitives.Dynamo.Math;
using Autodesk.GeometryPrimitives.Dynamo.Geometry;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Autodesk.LibG
{
    public class NurbsCurveHost
        : CurveHost, INurbsCurveEntity
    {
        /// <summary>
        /// This is the same object passed to the base constructor, kept here typed as BSplineCurve
        /// for the curve-specific calls below.
        /// </summary>
        protected BSplineCurve _bSplineCurve;

        public NurbsCurveHost(BSplineCurve curve)
            : base(curve)
        {
            _bSplineCurve = curve;
        }

        public override IGeometryEntity Clone()
        {
            // The native copy is cast to Geometry and then to BSplineCurve; the using blocks
            // dispose the intermediate handles once the new host has been built from the cast
            // result.
            using (var clone = _bSplineCurve.clone())
                using (var geom = Autodesk.LibG.Geometry.cast(clone))
                    return new NurbsCurveHost(BSplineCurve.cast(geom));
        }
        public Int32 Degree
        {
            get
            {
                return _bSplineCurve.degree();
            }
        }

        public Boolean IsPeriodic
        {
            get
            {
                return _bSplineCurve.is_periodic();
            }
        }

        public Boolean IsRational
        {
            get
            {
                return _bSplineCurve.is_rational();
            }
        }

        public IPointEntity [] ControlPoints ()
        {
            return PointHost.IPointEntityArrayFromPointPtrList(_bSplineCurve.control_points());
        }

        public IPointEntity[] PeriodicControlPoints()
        {
            return PointHost.IPointEntityArrayFromPointPtrList(_bSplineCurve.periodic_control_points());
        }

        public Double [] Knots ()
        {
            return _bSplineCurve.knots().ToArray();
        }

        public Double[] PeriodicKnots()
        {
            return _bSplineCurve.periodic_knots().ToArray();
        }

        public Double[] Weights()
        {
            return _bSplineCurve.weights().ToArray();
        }


        #region JSON
        /// <summary>
        /// ToPrim scales the coordinates, and the primitive's JSON is written without indentation.
        /// </summary>
        public override String ToJson(double scaleFactor)
        {
            var curve = ToPrim(_bSplineCurve, scaleFactor);
            var jToken = curve.ToJSON(true);

            return jToken.ToString(Formatting.None);
        }

        internal static BSplineCurve FromJsonBCurve(JToken token, double scaleFactor)
        {
            var bCurve = new BCurve(token);
            return ToLibG(bCurve, scaleFactor);
        }

        internal static BCurve ToPrim(BSplineCurve bSplineCurve, double scaleFactor)
        {
            var controlPoints = new List<Point3d>();
            foreach (var p in bSplineCurve.control_points())
                controlPoints.Add(PointHost.ToPrim(p, scaleFactor));

            // The range is stored as Manual with the native low and high parameter values, so the
            // primitive carries the curve's exact parameter span rather than one worked out from
            // the knots.
            BCurve bCurve = new BCurve()
            {
                Degree = bSplineCurve.degree(),
                Knots = bSplineCurve.knots().ToList(),
                ControlPoints = controlPoints,
                Weights = bSplineCurve.weights().ToList(),
                Range = new ParamRange(ParamRange.RangeType.Manual,
                    bSplineCurve.asm_range_low(), bSplineCurve.asm_range_high())
            };
            return bCurve;
        }

        /// <summary>
        /// PointHost.ToLibG divides the coordinates by scaleFactor, which undoes ToPrim. Only the
        /// control points, weights, knots and degree reach the native constructor; the Range of the
        /// value does not feed it.
        /// </summary>
        internal static BSplineCurve ToLibG(BCurve value, double scaleFactor)
        {
            var controlPoints = new PointList(value.ControlPoints.Count);
            foreach (var p in value.ControlPoints)
                controlPoints.Add(PointHost.ToLibG(p, scaleFactor));
            var weights = new DoubleList(value.Weights);
            var knots = new DoubleList(value.Knots);

            return BSplineCurve.by_control_points_weights_knots(
                controlPoints, weights, knots, value.Degree);
        }
        #endregion

    }
}
