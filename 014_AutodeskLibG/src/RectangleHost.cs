/*
 * Wraps a LibG Rectangle as an IRectangleEntity on top of PolygonHost, adding width, height,
 * instanced rendering and its own JSON form. For rendering, AddBaseTessellationImpl tessellates
 * one 1 by 1 reference rectangle under BaseTessellationGuid, and AddInstanceImpl adds a matrix per
 * rectangle for that shared shape. JSON stores the first corner and two edge vectors, and
 * FromJsonRectangle rebuilds a centered coordinate system from them.
 */
using System;
using Autodesk.GeometryPrimitives;
using Autodesk.DesignScript.Interfaces;
using Autodesk.DesignScript.Runtime;
using Autodesk.DesignScript.Geometry;
using Newtonsoft.Json.Linq;
using Autodesk.GeometryPrimitives.Dynamo.Design;
using Autodesk.GeometryPrimitives.Dynamo.Render;

using Autodesk.LibG;


namespace Autodesk.LibG
{
    public class RectangleHost : PolygonHost, IRectangleEntity
    {
        #region fields

        /// <summary>
        /// This string is written into the $typeid field of the ToJson output.
        /// </summary>
        internal const string RectangleTypeid = "dynamo.geometry:rectangle-1.0.0";
        private Rectangle _rectangle;

        #endregion

        #region constructors

        public RectangleHost(Rectangle r)
            : base(r)
        {
            _rectangle = r;
        }

        public override IGeometryEntity Clone()
        {
            using var clone = _rectangle.clone();
            using var clonedLibGGeometry = Geometry.cast(clone);
            return new RectangleHost(Rectangle.cast(clonedLibGGeometry));
        }


        #endregion

        #region properties

        public double Height
        {
            get { return _rectangle.height(); }
        }

        public double Width
        {
            get { return _rectangle.width(); }
        }

        /// <summary>
        /// Returns true for every rectangle, reporting that instance data can be produced for it.
        /// </summary>
        public override bool InstanceInfoAvailable
        {
            get { return true; }
        }

        public override Guid BaseTessellationGuid
        {
            // The GUID is looked up by typeof(RectangleHost), so every rectangle refers to the
            // same base tessellation entry.
            get { return GeometryTypeToBaseTessellationIDMap[typeof(RectangleHost)]; }
        }
        #endregion

        #region methods

        internal override void AddBaseTessellationImpl(IInstancingRenderPackage package, double scaleFactor, double tol, int maxGridLines)
        {
            // A unit reference rectangle and its host are created for tessellation and disposed
            // when the method returns.
            using var base_rect = Rectangle.by_width_length(1f, 1f);
            using RectangleHost rect_ref = new RectangleHost(base_rect);

            var renderPackage = package as IRenderPackage;
            // Nothing is added unless the package also implements IRenderPackage.
            if (renderPackage != null)
            {
                // The line vertices added by TessellateImpl run from startVertexCount to the new
                // count minus one, and that inclusive range is tagged with the base GUID. For
                // example, a start of 10 with 4 vertices added gives the range 10 to 13.
                var startVertexCount = renderPackage.LineVertexCount;
                rect_ref.TessellateImpl(renderPackage, scaleFactor, tol, maxGridLines);
                package.AddInstanceGuidForLineVertexRange(startVertexCount, renderPackage.LineVertexCount - 1, BaseTessellationGuid);
            }
        }

        internal override void AddInstanceImpl(IInstancingRenderPackage package, double scaleFactor, string labelKey)
        {
            using var center = _rectangle.center();
            using var corners = _rectangle.corners();
            // The u axis points from corner 3 to corner 0, the reverse of the width vector in
            // ToJson, and the v axis points from corner 0 to corner 1. FromJsonRectangle also uses
            // the reversed width as its x axis.
            using var uAxisVector = Vector.by_two_points(corners[3], corners[0]);
            using var vAxisVector = Vector.by_two_points(corners[0], corners[1]);

            using var normal = _rectangle.normal();
            float width = (float)_rectangle.width();
            float height = (float)_rectangle.height();

            float fScaleFactor = (float)(scaleFactor);

            // Both axes are normalized before the matrix is built, so the rectangle's size reaches
            // it only through the width and height arguments.
            uAxisVector.normalize();
            vAxisVector.normalize();
            float[] instance_matrix = GenerateScaledHelixInstanceMatrix(uAxisVector, vAxisVector, normal, center,
                                            fScaleFactor, width, height, 1);
            package.AddInstanceMatrix(instance_matrix, BaseTessellationGuid);
            return;
        }

        /// <summary>
        /// Stores corner 0 as startVertex, with the edge vectors to corners 3 and 1 as width and
        /// height, each scaled by scaleFactor.
        /// </summary>
        public override string ToJson(double scaleFactor)
        {

            using var corners = _rectangle.corners();
            using var start = corners[0];
            using var width = Vector.by_two_points(start, corners[3]);
            using var height = Vector.by_two_points(start, corners[1]);
            var jsonObj = new JObject
            {
                ["$typeid"] = RectangleTypeid,
                ["width"] = VectorHost.ToPrim(width, scaleFactor).ToJSON(false),
                ["height"] = VectorHost.ToPrim(height, scaleFactor).ToJSON(false),
                ["startVertex"] = PointHost.ToPrim(start, scaleFactor).ToJSON(false),
            };

            return jsonObj.ToString(Newtonsoft.Json.Formatting.None);
        }

        internal static Rectangle FromJsonRectangle(JToken token, double scaleFactor)
        {
            using Point sp = PointHost.FromJsonPoint(token["startVertex"], scaleFactor);
            using Vector width = VectorHost.FromJsonImp(token["width"], scaleFactor);
            using Vector height = VectorHost.FromJsonImp(token["height"], scaleFactor);

            // The center is the start point plus half of each edge vector. For example, start
            // (0,0,0), width (4,0,0) and height (0,2,0) give center (2,1,0) and a 4 by 2
            // rectangle. The reversed width becomes the x axis, matching the u axis used for
            // rendering.
            using var cs = CoordinateSystem.by_origin_vectors(sp.add(width.multiply(.5)).add(height.multiply(.5)), width.reverse(), height);
            return Rectangle.by_width_length(cs, width.length(), height.length());
        }

        #endregion

    }
}
