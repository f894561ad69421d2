/*
 * Wraps a native plane for the plane-entity interface and returns its origin, normal and axes as
 * new point and vector hosts. It also converts the plane to and from a JSON plane primitive.
 * ToPrim stores the origin, normal and x axis as the primitive's origin, normal and U axis. ToLibG
 * rebuilds the plane from those three through the origin-normal-x-axis constructor, and
 * FromJsonPlane parses a token into the primitive type before running ToLibG.
 */
using System;
using Autodesk.DesignScript.Interfaces;
using Autodesk.LibG;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Autodesk.GeometryPrimitives.Dynamo.Geometry;
using Autodesk.GeometryPrimitives.Dynamo.Math;

namespace Autodesk.LibG
{
    public class PlaneHost : GeometryHost, IPlaneEntity
    {
        protected Plane _plane;

        public PlaneHost(Plane p) : base(p)
        {
            _plane = p;
        }

        public override IGeometryEntity Clone()
        {
            using (var clone = _plane.clone())
                using (var geom = Autodesk.LibG.Geometry.cast(clone))
                    return new PlaneHost(Autodesk.LibG.Plane.cast(geom));
        }

        public Plane Plane
        {
            get
            {
                return _plane;
            }
        }

        /// <summary>
        /// Throws a NullReferenceException when pe is null or is not a PlaneHost, because the
        /// as-cast then yields null.
        /// </summary>
        public static Plane PlaneFromIPlaneEntity(IPlaneEntity pe)
        {
            return (pe as PlaneHost).Plane;
        }

        public IVectorEntity Normal
        {
            get
            {
                return new VectorHost(_plane.normal());
            }
        }

        public IPointEntity Origin
        {
            get
            {
                return new PointHost(_plane.origin());
            }
        }

        public IVectorEntity XAxis
        {
            get
            {
                return new VectorHost(_plane.x_axis());
            }
        }

        public IVectorEntity YAxis
        {
            get
            {
                return new VectorHost(_plane.y_axis());
            }
        }

        public ICoordinateSystemEntity ToCoordinateSystem()
        {
            return new CoordinateSystemHost(_plane.context_coordinate_system());
        }

        /// <summary>
        /// dist is passed to the native offset as given, with no scale factor applied.
        /// </summary>
        public IPlaneEntity Offset(double dist)
        {
            return new PlaneHost(_plane.offset(dist));

        }


        #region JSON
        public override String ToJson(double scaleFactor)
        {
            var plane = ToPrim(_plane, scaleFactor);
            var jToken = plane.ToJSON(true);

            return jToken.ToString(Formatting.None);
        }

        internal static Plane FromJsonPlane(JToken token, double scaleFactor)
        {
            var planeToken = new Autodesk.GeometryPrimitives.Dynamo.Geometry.Plane(token);
            return ToLibG(planeToken, scaleFactor);
        }

        internal static Autodesk.GeometryPrimitives.Dynamo.Geometry.Plane ToPrim(Plane plane, double scaleFactor)
        {
            // The using block releases the native origin and axis handles fetched here once they
            // have been converted.
            using (var origin = plane.origin())
            using (var normal = plane.normal())
            using (var uAxis = plane.x_axis())
            {
                Autodesk.GeometryPrimitives.Dynamo.Geometry.Plane pln = new Autodesk.GeometryPrimitives.Dynamo.Geometry.Plane()
                {
                    Origin = PointHost.ToPrim(origin, scaleFactor),
                    Normal = VectorHost.ToPrim(normal, scaleFactor),
                    UAxis = VectorHost.ToPrim(uAxis, scaleFactor),
                    URange = new ParamRange(ParamRange.RangeType.Auto, 0.0, 0.0),
                    VRange = new ParamRange(ParamRange.RangeType.Auto, 0.0, 0.0)
                };
                return pln;
            }
        }

        internal static Plane ToLibG(Autodesk.GeometryPrimitives.Dynamo.Geometry.Plane value, double scaleFactor)
        {
            // The scaled temporary point and vectors are disposed after the native plane has been
            // built from them.
            using (var origin = PointHost.ToLibG(value.Origin, scaleFactor))
            using (var normal = VectorHost.ToLibG(value.Normal, scaleFactor))
            using (var xAxis = VectorHost.ToLibG(value.UAxis, scaleFactor))
            {
                return Autodesk.LibG.Plane.by_origin_normal_x_axis(origin, normal, xAxis);
            }
        }
        #endregion

    }
}
