/*
 * Hosts a native Cylinder as an ICylinderEntity on top of the cone host, and converts it to and
 * from a JSON solid. The nested surface object describes the cylinder by center, radius vector,
 * unit axis and height. Height is multiplied by scaleFactor on write and divided by it on read.
 */
using System;
using Autodesk.DesignScript.Interfaces;
using Autodesk.LibG;
using Autodesk.GeometryPrimitives.Dynamo.Components;
using Autodesk.GeometryPrimitives.Dynamo.Geometry;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PBG = Autodesk.GeometryPrimitives.Dynamo.Geometry;

namespace Autodesk.LibG
{
    public class CylinderHost : ConeHost, Autodesk.DesignScript.Interfaces.ICylinderEntity
    {
        private Cylinder _cylinder;

        internal const string CylinderTypeid = "autodesk.geometry.surface:cylinder-2.0.0";

        public CylinderHost(Cylinder c) : base(c)
        {
            _cylinder = c;
        }

        /// <summary>
        /// Casts the clone back to Cylinder and builds a CylinderHost directly; the intermediate
        /// handles are disposed on exit.
        /// </summary>
        public override IGeometryEntity Clone()
        {
            using (var g = _cylinder.clone())
            using (var gg = Geometry.cast(g))
                return new CylinderHost(Cylinder.cast(gg));
        }

        public double Radius => _cylinder.radius();

        public override String ToJson(double scaleFactor)
        {
            using (var center = _cylinder.start_point())
            using (var radius = _cylinder.start_radius_vector())
            using (var axis = _cylinder.axis())
            {
                // Normalized in place so the axis is written as a unit direction. It is serialized
                // with scale 1 so scaleFactor does not stretch it.
                axis.normalize();
                // genCoordScale carries the height times scaleFactor, so height 5 with scaleFactor
                // 2 writes 10. uRange and vRange are fixed constants, and FromJsonCylinder does
                // not read them back.
                var json = new JObject
                {
                    ["$typeid"] = SolidTypeid,
                    ["surface"] = new JObject
                    {
                        ["$typeid"] = CylinderTypeid,
                        ["center"] = PointHost.ToPrim(center, scaleFactor).ToJSON(false),
                        ["radius"] = VectorHost.ToPrim(radius, scaleFactor).ToJSON(false),
                        ["axis"] = VectorHost.ToPrim(axis, 1).ToJSON(false),
                        ["genCoordScale"] = _cylinder.height() * scaleFactor,
                        ["uRange"] = new ParamRange(ParamRange.RangeType.RANGE_EXPLICIT, -Math.PI / 2, Math.PI / 2).ToJSON(false),
                        ["vRange"] = new ParamRange(ParamRange.RangeType.RANGE_EXPLICIT, 0, 1).ToJSON(false)
                    }
                };

                return json.ToString(Formatting.None);
            }
        }

        /// <summary>
        /// Expects the outer solid token written by ToJson and reads only its surface child.
        /// </summary>
        internal static Cylinder FromJsonCylinder(JToken token, double scaleFactor)
        {
            var surfaceToken = token["surface"];
            using (var center = PointHost.FromJsonPoint(surfaceToken["center"], scaleFactor))
            using (var radius = VectorHost.FromJsonImp(surfaceToken["radius"], scaleFactor))
            using (var axis = VectorHost.FromJsonImp(surfaceToken["axis"], 1))
            {
                // Divides by scaleFactor to undo ToJson: genCoordScale 10 with scaleFactor 2 gives
                // height 5. A scaleFactor of 0 yields infinity or NaN.
                var height = (double)surfaceToken["genCoordScale"] / scaleFactor;
                // The frame's x axis is the stored radius vector and its y axis is axis cross
                // radius. The cylinder's orientation therefore follows the radius direction, and
                // its radius is that vector's length.
                var v = axis.cross(radius);
                var cs = CoordinateSystem.by_origin_vectors(center, radius, v);

                return Cylinder.by_radius_height(cs, radius.length(), height);
            }
        }
    }
}
