using DS = Autodesk.DesignScript.Geometry;
using drawing = System.Drawing;

using System;
using Autodesk.DesignScript.Interfaces;
using Newtonsoft.Json.Linq;
using Curve = Autodesk.LibG.Curve;
using CS = Autodesk.LibG.CoordinateSystem;
using GP = Autodesk.GeometryPrimitives.Dynamo;
using System.Runtime.InteropServices;

namespace Autodesk.LibG
{
    /// <summary>
    /// Wraps a kernel circle; it also supports instanced drawing, where one unit circle is
    /// tessellated once and each circle is drawn as a transformed copy of it.
    /// </summary>
    public class CircleHost : CurveHost, ICircleEntity
    {
        protected Circle _circle;

        public CircleHost(Circle c) : base(c)
        {
            this._circle = c;
        }

        public Circle Circle => _circle;

        

        public override IGeometryEntity Clone()
        {
            using(var transformableItem = _circle.clone())
            using(var clonedGeometry = Geometry.cast(transformableItem))
                 return new CircleHost(Circle.cast(clonedGeometry));
        }
        
        #region ICircleEntity
        public IPointEntity CenterPoint => new PointHost(this._circle.center_point());

        public double Radius => this._circle.radius();
         #endregion

        #region IGraphicItemEntity

        //both non-instanced and instanced here, but as of this implementation, whole circles don't come 
        //here since there is no box that needs to animate the circle's chord length

        //we rely on this style of instancing at P4 so our circle uses a great deal of polylines to represent itself.
        //we dont currently support large amount of polylines in the same instance.
        public override bool InstanceInfoAvailable => true;

        public override Guid BaseTessellationGuid
        {
            get
            {
                // All circle hosts share one base tessellation id, so every instance points at the
                // same unit-circle geometry.
                return GraphicItemHost.GeometryTypeToBaseTessellationIDMap[typeof(CircleHost)];
            }
        }

        //used to return a circle representing a unit circle (radius 1) at the world origin
        internal override void AddBaseTessellationImpl(IInstancingRenderPackage package, double scaleFactor, double tol, int maxGridLines)
        { 
            // The base geometry is a radius-1 circle at the origin; the per-instance matrix
            // supplies the real position and size.
            using (var p = Point.by_coordinates(0, 0, 0))
            using (var c = Circle.by_center_point_radius(p, 1))
            using (var dsCircle = new CircleHost(c))
            {
                //this is a workaround for when rendering is updated, but instancing is not,
                //thus, we expect the package to be a Render package, but if not, we check for an instanced package.
                var renderPackage = package as IRenderPackage;
                // Only a package that is also an IRenderPackage can take line vertices; otherwise
                // no base tessellation is added.
                if (renderPackage != null)
                {
                    // The vertex count before and after tessellating marks the inclusive range of
                    // line vertices that belong to this base shape; with 10 existing and 64 added,
                    // the range is 10 to 73.
                    int initialLines = renderPackage.LineVertexCount;
                    dsCircle.TessellateImpl(renderPackage, scaleFactor, tol, maxGridLines);
                    package.AddInstanceGuidForLineVertexRange(initialLines, renderPackage.LineVertexCount - 1, this.BaseTessellationGuid);
                }
            }
        }

        internal override void AddInstanceImpl(IInstancingRenderPackage package, double scaleFactor, string labelKey)
        {
            //don't close over the instance of Circle, otherwise we'll have a job to deallocate it later when we're done.
            using (var cs = this._circle.context_coordinate_system()) //get context coords and translate so dyanmo gets where instance belongs
            using (var center = this.Circle.center_point()) //matching constant instance
            {
                // The radius is passed for both in-plane scales and 1 for the third, which maps
                // the unit circle onto this circle within its coordinate system.
                float[] matrix = this.GenerateScaledHelixInstanceMatrix(cs, center, (float)scaleFactor, (float)Radius, (float)Radius, 1);
                package.AddInstanceMatrix(matrix, BaseTessellationGuid);
            }
        }

        #endregion

        #region Json

        public override string ToJson(double scaleFactor)
        {
            var prim = ToPrim(this._circle, scaleFactor);
            return prim.ToJSON(true).ToString(Newtonsoft.Json.Formatting.None);
        }

        internal static LibG.Curve FromJsonCircle(JToken token, double scaleFactor)
        {
            var prim = new GP.Geometry.Circle(token);
            return ToLibG(prim, scaleFactor);
        }

        #endregion

        internal static GP.Geometry.Circle ToPrim(Circle circle, double scaleFactor)
        {
            using (var p = circle.center_point())
            using (var normal = circle.normal())
            using (var v = circle.major_axis())
            {
                var prim = new GP.Geometry.Circle
                {
                    Center = PointHost.ToPrim(p, scaleFactor),
                    Normal = VectorHost.ToPrim(normal, scaleFactor),
                    Radius = VectorHost.ToPrim(v, scaleFactor)
                };

                // A full circle carries its whole angular range, so the same primitive type can
                // describe both circles and arcs.
                prim.Range = new GP.Geometry.ParamRange(GP.Geometry.ParamRange.RangeType.Angle, circle.asm_range_low(), circle.asm_range_high());

                return prim;
            }
        }

        internal static LibG.Curve ToLibG(GP.Geometry.Circle value, double scaleFactor)
        {

            using (var center = PointHost.ToLibG(value.Center, scaleFactor))
            using (var normal = VectorHost.ToLibG(value.Normal, scaleFactor)) 
            using (var radiusVector = VectorHost.ToLibG(value.Radius, scaleFactor)) //need to be a radius vector for the arc case below to maintain the point on circle
                
            {
                // Only angle ranges are understood; any other range type yields null rather than a
                // curve.
                if(value.Range.Type != GP.Geometry.ParamRange.RangeType.Angle)
                    return null;

                var tau = Math.PI * 2;
                var epsilon = 1e-10;
                // A sweep within 1e-10 of 2π counts as a full circle; anything shorter becomes an
                // arc. For example, a range of 0 to π gives a 180 degree arc.
                if ((tau - Math.Abs(value.Range.High - value.Range.Low)) <= epsilon)
                {
                    // The radius vector doubles as the plane's x axis, so the circle keeps its
                    // seam direction.
                    using (var plane = Autodesk.LibG.Plane.by_origin_normal_x_axis(center, normal, radiusVector))
                    {
                        return LibG.Circle.by_plane_radius(plane, radiusVector.length());
                    }
                }

                // The arc starts at the center plus the radius vector, which is why the full
                // vector is kept and not just its length.
                using (var pointOnCircle = center.add(radiusVector))
                {
                    // The sweep is the absolute range width, so a reversed range still yields a
                    // positive sweep.
                    var sweepRadians = Math.Abs(value.Range.High - value.Range.Low);
                    var sweepAngle = Utility.ConvertRadiusToDegrees(sweepRadians);
                    return Autodesk.LibG.Arc.by_center_point_start_point_sweep_angle(center, pointOnCircle, sweepAngle, normal);
                }
            }
        }

    }
}
