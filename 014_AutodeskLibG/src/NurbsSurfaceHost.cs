/*
 * Wraps a B-spline surface for the surface-entity interface and converts it to and from a JSON
 * primitive. Degree, periodicity, rationality and control-point counts are passed through from the
 * stored surface. The native surface supplies control points and weights as one flat list.
 * ControlPoints and Weights split that list into numU rows of numV entries each, while the JSON
 * path keeps the flat order. ToPrim scales points up into a BSurface, ToLibG scales them back
 * down, and FromJsonBSurface parses a token before calling ToLibG.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Autodesk.DesignScript.Interfaces;
using Autodesk.GeometryPrimitives.Dynamo.Geometry;
using Autodesk.GeometryPrimitives.Dynamo.Math;

namespace Autodesk.LibG
{
    public class NurbsSurfaceHost
        : SurfaceHost, INurbsSurfaceEntity
    {
        /// <summary>
        /// This is the same object passed to the base constructor, kept here typed as
        /// BSplineSurface for the surface-specific calls.
        /// </summary>
        protected BSplineSurface _bSplineSurface;

        public NurbsSurfaceHost(BSplineSurface surf)
            : base(surf)
        {
            _bSplineSurface = surf;
        }

        public override IGeometryEntity Clone()
        {
            // The copy goes through a Geometry cast and then a BSplineSurface cast; the
            // intermediate handles are disposed after the new host wraps the final cast result.
            using (var clone = _bSplineSurface.clone())
                using (var geom = Autodesk.LibG.Geometry.cast(clone))
                    return new NurbsSurfaceHost(BSplineSurface.cast(geom));
        }
        public Int32 DegreeU
        {
            get
            {
                return _bSplineSurface.degree_u();
            }
        }

        public Int32 DegreeV
        {
            get
            {
                return _bSplineSurface.degree_v();
            }
        }

        public Boolean IsPeriodicInU
        {
            get
            {
                return _bSplineSurface.is_periodic_in_u();
            }
        }

        public Boolean IsPeriodicInV
        {
            get
            {
                return _bSplineSurface.is_periodic_in_v();
            }
        }

        public Boolean IsRational
        {
            get
            {
                return _bSplineSurface.is_rational();
            }
        }

        public Int32 NumControlPointsU
        {
            get
            {
                return _bSplineSurface.num_control_points_u();
            }
        }

        public Int32 NumControlPointsV
        {
            get
            {
                return _bSplineSurface.num_control_points_v();
            }
        }

        /// <summary>
        /// The flat list is u-major: row i holds the numV points starting at flat index i*numV.
        /// With numU=2 and numV=3, element [1][2] comes from index 1*3+2=5. Each entry gets its own
        /// new PointHost.
        /// </summary>
        public IPointEntity[][] ControlPoints ()
        {
            // The using block releases the flat list handle once every row has been filled.
            using (var pointPtrList = _bSplineSurface.control_points_list())
            {
                int numU = _bSplineSurface.num_control_points_u();
                int numV = _bSplineSurface.num_control_points_v();
                var builtPoints = new IPointEntity[numU][];
                for (int i = 0; i < numU; i++)
                {
                    builtPoints[i] = new IPointEntity[numV];
                    for (int j = 0; j < numV; j++)
                        builtPoints[i][j] = new PointHost(pointPtrList[i * numV + j]);
                }
                return builtPoints;
            }
        }

        public Double [] UKnots ()
        {
            return _bSplineSurface.u_knots().ToArray();
        }

        public Double [] VKnots ()
        {
            return _bSplineSurface.v_knots().ToArray();
        }

        /// <summary>
        /// The flat weight list is split with the same u-major indexing as ControlPoints, so weight
        /// [i][j] belongs to control point [i][j]. For numU=2 and numV=3, weight [0][2] is flat
        /// entry 2.
        /// </summary>
        public Double [][] Weights ()
        {
            using (var weights = _bSplineSurface.weights_list())
            {
                int numU = _bSplineSurface.num_control_points_u();
                int numV = _bSplineSurface.num_control_points_v();
                var builtWeights = new Double[numU][];
                for (int i = 0; i < numU; i++)
                {
                    builtWeights[i] = new Double[numV];
                    for (int j = 0; j < numV; j++)
                        builtWeights[i][j] = weights[i * numV + j];
                }
                return builtWeights;
            }
        }

        #region JSON
        public override String ToJson(double scaleFactor)
        {
            var surface = ToPrim(_bSplineSurface, scaleFactor);
            var jToken = surface.ToJSON(true);

            return jToken.ToString(Formatting.None);
        }

        internal static BSplineSurface FromJsonBSurface(JToken token, double scaleFactor)
        {
            var bSurface = new BSurface(token);
            return ToLibG(bSurface, scaleFactor);
        }

        /// <summary>
        /// Points keep the native flat u-major order, and the weights are copied in that same
        /// order, so index k of each list refers to the same control point. Each coordinate is
        /// multiplied by scaleFactor through PointHost.ToPrim.
        /// </summary>
        internal static BSurface ToPrim(BSplineSurface bSplineSurface, double scaleFactor)
        {
            var controlPoints = new System.Collections.Generic.List<Point3d>();
            foreach (var p in bSplineSurface.control_points_list())
                controlPoints.Add(PointHost.ToPrim(p, scaleFactor));

            // Both parameter ranges are stored as Manual with the native low and high values, so
            // the exact U and V spans go into the JSON.
            var bSurface = new BSurface()
            {
                UDegree = bSplineSurface.degree_u(),
                VDegree = bSplineSurface.degree_v(),
                UKnots = bSplineSurface.u_knots().ToList(),
                VKnots = bSplineSurface.v_knots().ToList(),
                ControlPoints = controlPoints,
                Weights = bSplineSurface.weights_list().ToList(),
                URange = new ParamRange(ParamRange.RangeType.Manual,
                    bSplineSurface.asm_u_range_low(), bSplineSurface.asm_u_range_high()),
                VRange = new ParamRange(ParamRange.RangeType.Manual,
                    bSplineSurface.asm_v_range_low(), bSplineSurface.asm_v_range_high()),
            };
            return bSurface;
        }

        /// <summary>
        /// This expects ControlPoints and Weights in the flat order that ToPrim writes. Coordinates
        /// are divided by scaleFactor through PointHost.ToLibG. Only points, weights, both knot
        /// lists and both degrees feed the constructor; the U and V ranges do not.
        /// </summary>
        internal static BSplineSurface ToLibG(BSurface value, double scaleFactor)
        {
            var controlPoints = new PointList(value.ControlPoints.Count);
            foreach (var p in value.ControlPoints)
                controlPoints.Add(PointHost.ToLibG(p, scaleFactor));
            var weights = new DoubleList(value.Weights);
            var uKnots = new DoubleList(value.UKnots);
            var vKnots = new DoubleList(value.VKnots);

            return BSplineSurface.by_control_points_weights_knots (
                controlPoints, weights, uKnots, vKnots, value.UDegree, value.VDegree);
        }
        #endregion

    }
}
