/*
 * Wraps a LibG arc as a Dynamo arc entity, forwarding center, radius and angle queries to the
 * native arc and creating a fresh point host on each center lookup. For JSON, ToPrim turns the arc
 * into a geometry-primitives circle whose angle range carries the arc's extent, and ToJson writes
 * that circle compactly.
 */
using Autodesk.DesignScript.Interfaces;
using System;
using GP = Autodesk.GeometryPrimitives.Dynamo;
using DS = Autodesk.DesignScript.Geometry;

namespace Autodesk.LibG
{
    public class ArcHost : CurveHost, IArcEntity
    {
        protected Arc _arc;

        public ArcHost(Arc arc) : base(arc)
        {
            this._arc = arc;
        }

        public override IGeometryEntity Clone()
        {
            // The intermediate clone and its Geometry cast are disposed when the block ends; only
            // the Arc cast is kept by the new host.
            using (var transformableItem = _arc.clone())
            using (var clonedGeometry = Geometry.cast(transformableItem))
                return new ArcHost(Arc.cast(clonedGeometry));
        }

        #region IArcEntity

        public IPointEntity CenterPoint => new PointHost(this._arc.center_point());
        public double Radius => this._arc.radius();

        public double StartAngle => this._arc.start_angle();
        public double SweepAngle => this._arc.sweep_angle();
       
        #endregion

        public override string ToJson(double scaleFactor)
        {
            var prim = ArcHost.ToPrim(this._arc, scaleFactor);
            return prim.ToJSON(true).ToString(Newtonsoft.Json.Formatting.None);
        }
  
        /// <summary>
        /// Converts a given Arc entity to a GeometyPrimitives Circle
        /// The resulting circle will represent both the arc and corresponding circle
        /// since they both occupy the same plane and share the same sweep angle and major radius
        /// </summary>
        /// <param name="arc">the host arc</param>
        /// <returns></returns>
        internal static GP.Geometry.Circle ToPrim(Arc arc, double scaleFactor)
        {
            using (var p = arc.center_point())
            using (var normal = arc.normal())
            using (var majorAxis = arc.major_axis())
            {
                var radius = majorAxis;
                double rangeLow = arc.asm_range_low();
                double rangeHigh = arc.asm_range_high();
                // A negative start angle is shifted so the range starts at zero, and the radius
                // vector is re-anchored at the arc's start point; for a range of -0.5 to 1.0 this
                // gives 0 to 1.5, keeping the same 1.5 sweep.
                if(rangeLow < 0)
                {
                    radius = Autodesk.LibG.Vector.by_two_points(p, arc.start_point());
                    rangeHigh -= rangeLow;
                    rangeLow = 0;
                }

                var circle = new GP.Geometry.Circle()
                {
                    Center = PointHost.ToPrim(p, scaleFactor),
                    Normal = VectorHost.ToPrim(normal, scaleFactor),
                    Radius = VectorHost.ToPrim(radius, scaleFactor)
                };

                // The ASM range, shifted or not, becomes the primitive's angle range, so the
                // circle primitive carries the arc's extent and not only the full circle.
                circle.Range = new GP.Geometry.ParamRange(GP.Geometry.ParamRange.RangeType.Angle, rangeLow, rangeHigh);

                return circle;
            }
        }

    }
}
