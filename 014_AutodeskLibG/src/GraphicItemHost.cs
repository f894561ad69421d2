using System;
using System.Collections.Generic;
using Autodesk.DesignScript.Interfaces;

namespace Autodesk.LibG
{
    /// <summary>
    /// Base for hosts whose kernel object can be drawn. Tessellate hands the item's render buffers
    /// to the package; hosts drawn as copies of one shared base shape override the instancing
    /// members.
    /// </summary>
    public abstract class GraphicItemHost : DSObjectHost, IGraphicItem, IInstanceableGraphicItem
    {
        /// <summary>
        /// The same kernel object the base class holds, kept as a graphic item for its buffers.
        /// </summary>
        protected GraphicItem _graphicItem;

        /// <summary>
        /// The id of the shared base tessellation of each host type that is drawn by instancing.
        /// Circles and ellipses share one: both draw a unit circle about the origin in the world
        /// XY plane.
        /// </summary>
        internal static readonly Dictionary<Type, Guid> GeometryTypeToBaseTessellationIDMap = new Dictionary<Type, Guid>
        {
            { typeof(CircleHost), new Guid("8e01b9aa-ebff-4b05-a5a4-8b77a08e8105") },
            { typeof(EllipseHost), new Guid("8e01b9aa-ebff-4b05-a5a4-8b77a08e8105") },
            { typeof(SphereHost), new Guid("46e1102b-43a3-4537-9731-0c7f8022d4a9") },
            { typeof(CuboidHost), new Guid("5723d523-95f2-46c4-994e-9a8230864acf") },
            { typeof(RectangleHost), new Guid("64055362-69dd-45be-84ad-f7c85d657333") },
        };

        public GraphicItemHost(GraphicItem item) : base(item)
        {
            _graphicItem = item;
        }

        #region IGraphicItem

        /// <summary>
        /// Takes the faceting lock, so the item cannot be disposed half way; a disposed host adds
        /// nothing. The tolerance is passed on as given: zero or below leaves it to the kernel.
        /// </summary>
        public void Tessellate(IRenderPackage package, TessellationParameters parameters)
        {
            lock (_facetingMutex)
            {
                if (HasBeenDisposed)
                    return;
                TessellateImpl(package, parameters.ScaleFactor, parameters.Tolerance, parameters.MaxTessellationDivisions);
            }
        }

        /// <summary>
        /// Adds every buffer the kernel item holds: points, line strips, then triangles with their
        /// normals, UVs and colours. Positions are multiplied by scaleFactor; normals, UVs and
        /// colours are not.
        /// </summary>
        protected virtual void TessellateImpl(IRenderPackage package, double scaleFactor, double tol, int maxGridLines)
        {
            _graphicItem.set_facet_tolerance(tol);
            _graphicItem.set_max_grid_lines(maxGridLines);

            using (var points = _graphicItem.point_vertices())
            {
                for (int i = 0; i < points.Count; i += 3)
                    package.AddPointVertex(points[i] * scaleFactor, points[i + 1] * scaleFactor, points[i + 2] * scaleFactor);
            }
            using (var colors = _graphicItem.point_colors())
            {
                for (int i = 0; i < colors.Count; i += 4)
                    package.AddPointVertexColor(colors[i], colors[i + 1], colors[i + 2], colors[i + 3]);
            }

            using (var lines = _graphicItem.line_strip_vertices())
            {
                for (int i = 0; i < lines.Count; i += 3)
                    package.AddLineStripVertex(lines[i] * scaleFactor, lines[i + 1] * scaleFactor, lines[i + 2] * scaleFactor);
            }
            using (var colors = _graphicItem.line_strip_colors())
            {
                for (int i = 0; i < colors.Count; i += 4)
                    package.AddLineStripVertexColor(colors[i], colors[i + 1], colors[i + 2], colors[i + 3]);
            }
            using (var counts = _graphicItem.num_line_strip_vertices())
            {
                foreach (uint n in counts)
                    package.AddLineStripVertexCount(Convert.ToInt32(n));
            }

            using (var triangles = _graphicItem.triangle_vertices())
            {
                for (int i = 0; i < triangles.Count; i += 3)
                    package.AddTriangleVertex(triangles[i] * scaleFactor, triangles[i + 1] * scaleFactor, triangles[i + 2] * scaleFactor);
            }
            using (var normals = _graphicItem.triangle_normals())
            {
                for (int i = 0; i < normals.Count; i += 3)
                    package.AddTriangleVertexNormal(normals[i], normals[i + 1], normals[i + 2]);
            }
            using (var uvs = _graphicItem.triangle_uvs())
            {
                for (int i = 0; i < uvs.Count; i += 2)
                    package.AddTriangleVertexUV(uvs[i], uvs[i + 1]);
            }
            using (var colors = _graphicItem.triangle_colors())
            {
                for (int i = 0; i < colors.Count; i += 4)
                    package.AddTriangleVertexColor(colors[i], colors[i + 1], colors[i + 2], colors[i + 3]);
            }
        }

        #endregion

        #region IInstanceableGraphicItem

        /// <summary>
        /// False unless a host draws itself as an instance of a shared base tessellation.
        /// </summary>
        public virtual bool InstanceInfoAvailable => false;

        public virtual Guid BaseTessellationGuid => Guid.Empty;

        public void AddBaseTessellation(IInstancingRenderPackage package, TessellationParameters parameters)
        {
            lock (_facetingMutex)
            {
                if (HasBeenDisposed)
                    return;
                AddBaseTessellationImpl(package, parameters.ScaleFactor, parameters.Tolerance, parameters.MaxTessellationDivisions);
            }
        }

        public void AddInstance(IInstancingRenderPackage package, TessellationParameters parameters, string labelKey)
        {
            lock (_facetingMutex)
            {
                if (HasBeenDisposed)
                    return;
                AddInstanceImpl(package, parameters.ScaleFactor, labelKey);
            }
        }

        /// <summary>
        /// Adds the shared base shape and tags its vertex range with BaseTessellationGuid; a host
        /// without instance info adds nothing.
        /// </summary>
        internal virtual void AddBaseTessellationImpl(IInstancingRenderPackage package, double scaleFactor, double tol, int maxGridLines)
        {
        }

        /// <summary>
        /// Adds the matrix that places the base shape as this host; a host without instance info
        /// adds nothing.
        /// </summary>
        internal virtual void AddInstanceImpl(IInstancingRenderPackage package, double scaleFactor, string labelKey)
        {
        }

        /// <summary>
        /// The instance matrix of a base shape drawn in the axes of cs: the axes are normalized, so
        /// the size comes only from the three scales.
        /// </summary>
        protected float[] GenerateScaledHelixInstanceMatrix(CoordinateSystem cs, Point center, float scaleFactor, float xScale, float yScale, float zScale)
        {
            using (var x = cs.x_axis())
            using (var y = cs.y_axis())
            using (var z = cs.z_axis())
            using (var xn = x.normalized())
            using (var yn = y.normalized())
            using (var zn = z.normalized())
            {
                return GenerateScaledHelixInstanceMatrix(xn, yn, zn, center, scaleFactor, xScale, yScale, zScale);
            }
        }

        /// <summary>
        /// A 4x4 matrix of 16 floats, row by row, for row vectors (a point p is placed at p * M),
        /// in the space of the package's vertices: rows 0 to 2 are the u, v and normal axes times
        /// their scales, row 3 is the centre times scaleFactor. The base tessellation is already
        /// multiplied by scaleFactor, so the axes are not. For example u = (1,0,0), v = (0,1,0),
        /// n = (0,0,1), centre (1,2,3), scaleFactor 2 and scales 5, 5, 1 give the rows (5,0,0,0),
        /// (0,5,0,0), (0,0,1,0) and (2,4,6,1).
        /// </summary>
        protected float[] GenerateScaledHelixInstanceMatrix(Vector u, Vector v, Vector normal, Point center, float scaleFactor, float uScale, float vScale, float normalScale)
        {
            return new float[]
            {
                (float)u.x() * uScale, (float)u.y() * uScale, (float)u.z() * uScale, 0f,
                (float)v.x() * vScale, (float)v.y() * vScale, (float)v.z() * vScale, 0f,
                (float)normal.x() * normalScale, (float)normal.y() * normalScale, (float)normal.z() * normalScale, 0f,
                (float)center.x() * scaleFactor, (float)center.y() * scaleFactor, (float)center.z() * scaleFactor, 1f
            };
        }

        #endregion
    }
}
