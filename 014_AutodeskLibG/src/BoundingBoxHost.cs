/*
 * Wraps a LibG bounding box as a Dynamo bounding-box entity, forwarding containment, intersection,
 * emptiness and conversion queries to the native box. TessellateImpl feeds its outline to a render
 * package as line strips. The JSON helpers convert between the box and a geometry-primitives
 * BoundingBox3d that holds only min and max corners, so oriented boxes are refused on export.
 */
using System;
using Autodesk.DesignScript.Interfaces;
using DS = Autodesk.DesignScript.Geometry;
using GP = Autodesk.GeometryPrimitives.Dynamo;

namespace Autodesk.LibG
{
    public class BoundingBoxHost : GraphicItemHost, IBoundingBoxEntity
    {
        protected BoundingBox _boundingBox;

        /// <summary>
        /// Message of the exception that ToJson throws for oriented boxes.
        /// </summary>
        public static readonly string OrientedBoundingBoxErrorMessage = "Oriented bounding boxes are currently not supported";

        public BoundingBoxHost(BoundingBox b) : base(b)
        {
            this._boundingBox = b;
        }

        public BoundingBox BoundingBox => _boundingBox;

        /// <summary>
        /// The argument must be a BoundingBoxHost; for any other entity or for null, the as-cast
        /// yields null and reading BoundingBox throws a NullReferenceException.
        /// </summary>
        public static BoundingBox BoundingBoxFromIBoundingBoxEntity(IBoundingBoxEntity ib)
        {
            return (ib as BoundingBoxHost).BoundingBox;        
        }
   
        #region IBoundingBoxEntity

        public IPointEntity MaxPoint => new PointHost(_boundingBox.max_point());

        public IPointEntity MinPoint => new PointHost(_boundingBox.min_point());

        public bool Contains(IPointEntity point)
        {
            return _boundingBox.contains(PointHost.WrapAsEntity(point));
        }

        public IBoundingBoxEntity Intersection(IBoundingBoxEntity other)
        {
            // The other box must be a BoundingBoxHost, and the result is a new host around the
            // native intersection.
            return new BoundingBoxHost(_boundingBox.intersection(BoundingBoxFromIBoundingBoxEntity(other)));
        }

        public bool Intersects(IBoundingBoxEntity other)
        {
            return _boundingBox.intersects(BoundingBoxFromIBoundingBoxEntity(other));
        }

        public bool IsEmpty()
        {
            return _boundingBox.is_empty();
        }

        public ICuboidEntity ToCuboid()
        {
            return new CuboidHost(_boundingBox.to_cuboid());
        }

        public IPolySurfaceEntity ToPolySurface()
        {
            return new PolySurfaceHost(_boundingBox.to_poly_surface());
        }

        #endregion

        #region ITransformableEntity

        public ICoordinateSystemEntity ContextCoordinateSystem => new CoordinateSystemHost(this._boundingBox.context_coordinate_system());

        #endregion

        #region IDesignScriptEntity

        public override string ToString()
        {
            return this._boundingBox.as_string();
        }

        #endregion

        #region GraphicItemInternal
        protected override void TessellateImpl(IRenderPackage package, double scaleFactor, double tol, int maxGridLines)
        {
            // Tolerance and grid-line limit go to the native item first so that the buffers read
            // below reflect them.
            _graphicItem.set_facet_tolerance(tol);
            _graphicItem.set_max_grid_lines(maxGridLines);
            using (var lineVerts = _graphicItem.line_strip_vertices())
            {
                // Vertices come as a flat x,y,z list, so the loop steps by 3 and scales each
                // coordinate; with scaleFactor 10 the vertex (1, 2, 3) is added as (10, 20, 30).
                for (int i = 0; i < lineVerts.Count; i += 3)
                {
                    package.AddLineStripVertex(lineVerts[i] * scaleFactor, // x
                        lineVerts[i + 1] * scaleFactor, // y
                        lineVerts[i + 2] * scaleFactor); // z
                }
            }
            using (var lineStripColors = _graphicItem.line_strip_colors())
            {
                // Colors are flat RGBA quadruples and are passed without scaling.
                for (int i = 0; i < lineStripColors.Count; i += 4)//RGBA
                {
                    package.AddLineStripVertexColor(lineStripColors[i], // r
                        lineStripColors[i + 1], // g
                        lineStripColors[i + 2], // b
                        lineStripColors[i + 3]); // a
                }
            }

            // Each entry is the vertex count of one strip, which tells the package where one strip
            // ends and the next begins within the vertices added above.
            using (var numLine = _graphicItem.num_line_strip_vertices())
            {
                foreach (var n in numLine)
                {
                    package.AddLineStripVertexCount(Convert.ToInt32(n));
                }
            }
        }
        #endregion

        #region json

        public override string ToJson(double scaleFactor)
        {
            // BoundingBox3d keeps only two corners, so an oriented box cannot be expressed and
            // export stops with an exception.
            if (_boundingBox.is_oriented())
            {
                throw new Exception(OrientedBoundingBoxErrorMessage);
            }

            var prim = BoundingBoxHost.ToPrim(this._boundingBox, scaleFactor);
            return prim.ToJSON(true).ToString(Newtonsoft.Json.Formatting.None);
        }

        internal static BoundingBox FromJsonImp(Newtonsoft.Json.Linq.JToken token, double scaleFactor)
        {
            // Parses the token into a primitive box, then rebuilds an axis-aligned LibG box from
            // its scaled corners.
            var prim = new GP.Geometry.BoundingBox3d(token);
            return BoundingBoxHost.ToLibG(prim, scaleFactor);
        }

        #endregion

        internal static GP.Geometry.BoundingBox3d ToPrim(BoundingBox bb, double scaleFactor)
        {
            // The native corner points are disposed once their scaled primitive copies are built.
            using (var min = bb.min_point())
            using (var max = bb.max_point())
            {
                var prim = new GP.Geometry.BoundingBox3d
                {
                    Min = PointHost.ToPrim(min, scaleFactor),
                    Max = PointHost.ToPrim(max, scaleFactor)
                };

                return prim;
            }
        }

        internal static BoundingBox ToLibG(GP.Geometry.BoundingBox3d value, double scaleFactor)
        { 
            using (var min = PointHost.ToLibG(value.Min, scaleFactor))
            using (var max = PointHost.ToLibG(value.Max, scaleFactor))
            {
                // The corner points are only needed to build the box and are disposed after
                // by_corners returns.
                return Autodesk.LibG.BoundingBox.by_corners(min, max);
            }
        }
    }
}
