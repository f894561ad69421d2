/*
 * Wraps a native point for the point-entity interface, adding vector arithmetic, projection and
 * rendering. It also provides static helpers that move points between interface arrays and native
 * point lists. The list helpers unwrap each entry with WrapAsEntity, so every array element must
 * be a PointHost. For JSON, ToPrim multiplies the coordinates by scaleFactor and ToLibG divides by
 * it, so the two undo each other for any non-zero factor.
 */
using System;
using System.Collections.Generic;
using Autodesk.DesignScript.Interfaces;
using Autodesk.LibG;

using Autodesk.GeometryPrimitives.Dynamo.Math;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Autodesk.LibG
{
    public class PointHost: GeometryHost, IPointEntity
    {
        private Autodesk.LibG.Point _point;

        public double X => _point.x();

        public double Y => _point.y();

        public double Z => _point.z();

        public PointHost(Point point) : base(point)
        {
            _point = point;
        }

        /// <summary>
        /// The coordinates go to the native constructor without any scaling.
        /// </summary>
        public static PointHost ByXYZ(double x, double y, double z)
        {
            return new PointHost(Autodesk.LibG.Point.by_coordinates(x, y, z));
        }

        public override IGeometryEntity Clone()
        {
            using (var clone = _point.clone())
                using (var geom = Autodesk.LibG.Geometry.cast(clone))
                    return new PointHost(Autodesk.LibG.Point.cast(geom));
        }

        /// <summary>
        /// Returns the wrapped native point itself. A null argument, or any IPointEntity that is
        /// not a PointHost, causes a NullReferenceException.
        /// </summary>
        public static Point WrapAsEntity(IPointEntity pe)
        {
            return (pe as PointHost).Point;
        }

        public static IPointEntity[] IPointEntityArrayFromPointPtrList(PointPtrList pointList)
        {
            var returnList = new List<IPointEntity>(pointList.Count);
            foreach (var p in pointList)
            {
                returnList.Add(new Autodesk.LibG.PointHost(p));
            }
            return returnList.ToArray();
        }

        /// <summary>
        /// The list starts with the array's length as its size and is filled in array order. A null
        /// array throws before anything is added.
        /// </summary>
        public static PointList PointListFromIPointEntityArray(IPointEntity[] positions)
        {
            var pointList = new PointList(positions.Length);
            foreach (IPointEntity p in positions)
            {
                pointList.Add(WrapAsEntity(p));
            }
            return pointList;
        }

        public static PointPtrList PointPtrListFromIPointEntityArray(IPointEntity[] positions)
        {
            var pointList = new PointPtrList(positions.Length);
            foreach (IPointEntity p in positions)
            {
                pointList.Add(WrapAsEntity(p));
            }
            return pointList;
        }

        /// <summary>
        /// The list is sized from the total of all row lengths and then filled row by row. Rows of
        /// 2 and 3 points give a list of 5, with the second row starting at index 2.
        /// </summary>
        public static PointList PointListFromIPointEntityArrayArray(IPointEntity[][] positions)
        {
            var pointCount = 0;
            foreach (var p in positions)
            {
                pointCount += p.Length;
            }
            var pointList = new PointList(pointCount);
            foreach (var pRow in positions)
            {
                foreach (var p in pRow)
                {
                    pointList.Add(WrapAsEntity(p));
                }
            }
            return pointList;
        }

        /// <summary>
        /// Both sides are unwrapped to native geometry and compared with the native
        /// is_almost_equal_to, so other must be a PointHost.
        /// </summary>
        public bool IsAlmostEqualTo(IPointEntity other)
        {
            var pe1 = this.Point as Geometry;
            var pe2 = WrapAsEntity(other) as Geometry;
            return pe1.is_almost_equal_to(pe2);
        }

        public Autodesk.LibG.Point Point
        {
            get
            {
                return _point;
            }
        }

        public IVectorEntity AsVector()
        {
            return new VectorHost(_point.as_vector());
        }

        /// <summary>
        /// Returns a new host and leaves this one as its own object. The vector is unwrapped by
        /// VectorHost.FromEntity, as it is in Subtract.
        /// </summary>
        public IPointEntity Add(IVectorEntity vectorToAdd)
        {
            return new PointHost(Point.add(VectorHost.FromEntity(vectorToAdd)));
        }

        public IPointEntity Subtract(IVectorEntity vectorToSubtract)
        {
            return new PointHost(Point.subtract(VectorHost.FromEntity(vectorToSubtract)));
        }

        /// <summary>
        /// The target is unwrapped to native geometry and the vector sets the projection direction.
        /// Each native result is wrapped back into the returned array.
        /// </summary>
        public IGeometryEntity[] Project(IGeometryEntity iGeometryEntity, IVectorEntity iVectorEntity)
        {
            return GeometryHost.IGeometryArrayFromGeometryList(
                _point.project(
                    GeometryHost.GeometryFromIGeometryEntity(iGeometryEntity), 
                    VectorHost.FromEntity(iVectorEntity)));
        }

        /// <summary>
        /// Adds exactly one point vertex, scaled by scaleFactor, and then every colour in groups of
        /// four values.
        /// </summary>
        protected override void TessellateImpl(Autodesk.DesignScript.Interfaces.IRenderPackage package, double scaleFactor, double tol, int maxGridLines)
        {
            using (var rawC = _graphicItem.point_colors())
            {
                package.AddPointVertex(_point.x() * scaleFactor, _point.y() * scaleFactor, _point.z() * scaleFactor);
                for (int i = 0; i < rawC.Count; i = i + 4)
                    package.AddPointVertexColor(rawC[i], rawC[i + 1], rawC[i + 2], rawC[i + 3]);
            }
        }

        #region JSON

        public override String ToJson(double scaleFactor)
        {
            var point = ToPrim(_point, scaleFactor);
            var jToken = point.ToJSON(true);

            return jToken.ToString(Formatting.None);
        }

        internal static Point FromJsonPoint(JToken token, double scaleFactor)
        {
            var pointToken = new Autodesk.GeometryPrimitives.Dynamo.Math.Point3d(token);
            return ToLibG(pointToken, scaleFactor);
        }
        /// <summary>
        /// With scaleFactor 10, the native point (1,2,3) becomes (10,20,30).
        /// </summary>
        internal static Point3d ToPrim (Autodesk.LibG.Point p, double scaleFactor)
        {
            return new Point3d (p.x() * scaleFactor, p.y() * scaleFactor, p.z() * scaleFactor);
        }
        /// <summary>
        /// Divides by scaleFactor, so (10,20,30) with a factor of 10 returns to (1,2,3). A factor
        /// of zero gives infinite or NaN coordinates.
        /// </summary>
        public static Autodesk.LibG.Point ToLibG(Point3d value, double scaleFactor)
        {
            return Autodesk.LibG.Point.by_coordinates(value.X / scaleFactor, value.Y / scaleFactor, value.Z / scaleFactor);
        }
        #endregion
        
    }
}
