// Plain stand-in of the native geometry kernel (libLibG.so), area: triangle meshes. A Mesh record keeps its numbers as
// [vertex count, triangle count, quad pair count, x y z of each vertex, the three vertex indices of each triangle, the
// ids of the triangles that pair into quads]. Counts, area, volume, normals and the transforms are computed from them;
// each operation gives a new mesh. An IndexGroup record (a mesh face) keeps [count, a, b, c, d].
#include "LibG.h"

#include <algorithm>
#include <set>
#include <utility>

using namespace libg;

static KindDef mesh_kind("Mesh", ""), index_group_kind("IndexGroup", "");

namespace {

struct MeshData {
    std::vector<Vec3> verts;
    std::vector<unsigned> tris;  // three vertex indices per triangle
    std::vector<unsigned> quads; // ids of the triangles that pair into quads

    size_t count() const { return tris.size() / 3; }
    Vec3 corner(size_t t, int k) const { return verts[tris[3 * t + k]]; }
    // Its length is twice the triangle's area.
    Vec3 normal(size_t t) const { return (corner(t, 1) - corner(t, 0)).cross(corner(t, 2) - corner(t, 0)); }
    Vec3 unit_normal(size_t t) const {
        Vec3 n = normal(t);
        return n.length() < kTol * kTol ? Vec3{} : unit(n);
    }
};

MeshData read(const Obj& o) {
    MeshData m;
    if (o.v.size() < 3) return m;
    size_t nv = (size_t)o.v[0], nt = (size_t)o.v[1], nq = (size_t)o.v[2], i = 3;
    for (size_t k = 0; k < nv; ++k, i += 3) m.verts.push_back(o.at(i));
    for (size_t k = 0; k < 3 * nt; ++k) m.tris.push_back((unsigned)o.v[i++]);
    for (size_t k = 0; k < nq; ++k) m.quads.push_back((unsigned)o.v[i++]);
    return m;
}

MeshData mesh_of(void* h) { return read(obj(h, "Mesh")); }

void* lend_mesh(const MeshData& m) {
    std::vector<double> v{(double)m.verts.size(), (double)m.count(), (double)m.quads.size()};
    for (Vec3 p : m.verts) v.insert(v.end(), {p.x, p.y, p.z});
    v.insert(v.end(), m.tris.begin(), m.tris.end());
    v.insert(v.end(), m.quads.begin(), m.quads.end());
    return lend(make("Mesh", std::move(v)));
}

// The vertices as x y z triples, the indices three to a triangle, the pairs as ids of existing triangles.
MeshData build(void* vertices, void* indices, void* quad_pairs) {
    const auto& xyz = obj(vertices, "DoubleList").v;
    const auto& idx = obj(indices, "SizeTList").v;
    if (xyz.size() % 3) fail(Exc::Argument, "the vertices are not x, y, z triples", "vertices");
    if (idx.size() % 3) fail(Exc::Argument, "the indices are not three to a triangle", "indices");
    MeshData m;
    for (size_t i = 0; i < xyz.size(); i += 3) m.verts.push_back({xyz[i], xyz[i + 1], xyz[i + 2]});
    for (double i : idx) {
        if (i >= m.verts.size()) fail(Exc::ArgumentOutOfRange, "a vertex index is past the last vertex", "indices");
        m.tris.push_back((unsigned)i);
    }
    if (quad_pairs)
        for (double t : obj(quad_pairs, "SizeTList").v) {
            if (t >= m.count()) fail(Exc::ArgumentOutOfRange, "a quad pair names no triangle", "quadPairs");
            m.quads.push_back((unsigned)t);
        }
    return m;
}

void* number_list(const char* kind, std::vector<double> v) { return lend(make(kind, std::move(v))); }

std::set<std::pair<unsigned, unsigned>> edges_of(const MeshData& m) {
    std::set<std::pair<unsigned, unsigned>> edges;
    for (size_t t = 0; t < m.count(); ++t)
        for (int k = 0; k < 3; ++k) {
            unsigned a = m.tris[3 * t + k], b = m.tris[3 * t + (k + 1) % 3];
            edges.insert({std::min(a, b), std::max(a, b)});
        }
    return edges;
}

template <class F> void* mapped(void* h, F f) {
    MeshData m = mesh_of(h);
    for (Vec3& p : m.verts) p = f(p);
    return lend_mesh(m);
}

} // namespace

LIBG_DELETE(Mesh)

LIBG_EXPORT void* Mesh_by_vertices_and_indices(void* vertices, void* indices) {
    return guard([&] { return lend_mesh(build(vertices, indices, nullptr)); });
}

LIBG_EXPORT void* Mesh_by_vertices_and_indices_quadpairs(void* vertices, void* indices, void* quad_pairs) {
    return guard([&] { return lend_mesh(build(vertices, indices, quad_pairs)); });
}

LIBG_EXPORT int Mesh_vertex_count(void* h) { return guard([&] { return (int)mesh_of(h).verts.size(); }); }
LIBG_EXPORT int Mesh_triangle_count(void* h) { return guard([&] { return (int)mesh_of(h).count(); }); }
LIBG_EXPORT int Mesh_edge_count(void* h) { return guard([&] { return (int)edges_of(mesh_of(h)).size(); }); }
LIBG_EXPORT int Mesh_is_quad(void* h) { return guard([&] { return mesh_of(h).quads.empty() ? 0 : 1; }); }

LIBG_EXPORT double Mesh_area(void* h) {
    return guard([&] {
        MeshData m = mesh_of(h);
        double area = 0;
        for (size_t t = 0; t < m.count(); ++t) area += m.normal(t).length() / 2;
        return area;
    });
}

// What a closed mesh encloses: the sum of the signed volumes of the tetrahedra its triangles make with the origin.
LIBG_EXPORT double Mesh_volume(void* h) {
    return guard([&] {
        MeshData m = mesh_of(h);
        double volume = 0;
        for (size_t t = 0; t < m.count(); ++t) volume += m.corner(t, 0).dot(m.corner(t, 1).cross(m.corner(t, 2))) / 6;
        return std::fabs(volume);
    });
}

LIBG_EXPORT void* Mesh_vertices(void* h) {
    return guard([&] {
        std::vector<double> v;
        for (Vec3 p : mesh_of(h).verts) v.insert(v.end(), {p.x, p.y, p.z});
        return number_list("DoubleList", v);
    });
}

LIBG_EXPORT void* Mesh_vertex_indices_by_tri(void* h) {
    return guard([&] { MeshData m = mesh_of(h); return number_list("SizeTList", {m.tris.begin(), m.tris.end()}); });
}

// The triangles in the order of vertex_indices_by_tri.
LIBG_EXPORT void* Mesh_triangle_ids(void* h) {
    return guard([&] {
        std::vector<double> ids(mesh_of(h).count());
        for (size_t t = 0; t < ids.size(); ++t) ids[t] = (double)t;
        return number_list("SizeTList", ids);
    });
}

LIBG_EXPORT void* Mesh_quad_pairs(void* h) {
    return guard([&] { MeshData m = mesh_of(h); return number_list("SizeTList", {m.quads.begin(), m.quads.end()}); });
}

// Nine numbers a triangle: its three corners.
LIBG_EXPORT void* Mesh_triangles(void* h) {
    return guard([&] {
        MeshData m = mesh_of(h);
        std::vector<double> v;
        for (size_t t = 0; t < m.count(); ++t)
            for (int k = 0; k < 3; ++k) { Vec3 p = m.corner(t, k); v.insert(v.end(), {p.x, p.y, p.z}); }
        return number_list("DoubleList", v);
    });
}

// Twelve numbers a triangle: its three corners, then its unit normal (zero for a degenerate triangle).
LIBG_EXPORT void* Mesh_triangles_and_normals(void* h) {
    return guard([&] {
        MeshData m = mesh_of(h);
        std::vector<double> v;
        for (size_t t = 0; t < m.count(); ++t) {
            for (int k = 0; k < 3; ++k) { Vec3 p = m.corner(t, k); v.insert(v.end(), {p.x, p.y, p.z}); }
            Vec3 n = m.unit_normal(t);
            v.insert(v.end(), {n.x, n.y, n.z});
        }
        return number_list("DoubleList", v);
    });
}

// Three numbers a vertex: the unit sum of its triangles' normals weighted by their areas (zero when they cancel).
LIBG_EXPORT void* Mesh_vertex_normals(void* h) {
    return guard([&] {
        MeshData m = mesh_of(h);
        std::vector<Vec3> sums(m.verts.size());
        for (size_t t = 0; t < m.count(); ++t)
            for (int k = 0; k < 3; ++k) sums[m.tris[3 * t + k]] = sums[m.tris[3 * t + k]] + m.normal(t);
        std::vector<double> v;
        for (Vec3 n : sums) {
            if (n.length() > kTol * kTol) n = unit(n);
            v.insert(v.end(), {n.x, n.y, n.z});
        }
        return number_list("DoubleList", v);
    });
}

// Six numbers an edge, each edge once, by its vertices' indices: its lower-numbered vertex, then the other.
LIBG_EXPORT void* Mesh_edges(void* h) {
    return guard([&] {
        MeshData m = mesh_of(h);
        std::vector<double> v;
        for (auto& e : edges_of(m)) {
            Vec3 a = m.verts[e.first], b = m.verts[e.second];
            v.insert(v.end(), {a.x, a.y, a.z, b.x, b.y, b.z});
        }
        return number_list("DoubleList", v);
    });
}

LIBG_EXPORT void* Mesh_translate__SWIG_0(void* h, double x, double y, double z) {
    return guard([&] { return mapped(h, [&](Vec3 p) { return p + Vec3{x, y, z}; }); });
}

// ---- IndexGroup: the three or four vertex indices of a face ----
LIBG_DELETE(IndexGroup)

LIBG_EXPORT void* new_IndexGroup__SWIG_0(unsigned a, unsigned b, unsigned c) { return lend(make("IndexGroup", {3, (double)a, (double)b, (double)c, 0})); }
LIBG_EXPORT void* new_IndexGroup__SWIG_1(unsigned a, unsigned b, unsigned c, unsigned d) {
    return lend(make("IndexGroup", {4, (double)a, (double)b, (double)c, (double)d}));
}
LIBG_EXPORT int IndexGroup_count(void* h) { return guard([&] { return (int)obj(h, "IndexGroup").v[0]; }); }
LIBG_EXPORT unsigned IndexGroup_a(void* h) { return guard([&] { return (unsigned)obj(h, "IndexGroup").v[1]; }); }
LIBG_EXPORT unsigned IndexGroup_b(void* h) { return guard([&] { return (unsigned)obj(h, "IndexGroup").v[2]; }); }
LIBG_EXPORT unsigned IndexGroup_c(void* h) { return guard([&] { return (unsigned)obj(h, "IndexGroup").v[3]; }); }
LIBG_EXPORT unsigned IndexGroup_d(void* h) { return guard([&] { return (unsigned)obj(h, "IndexGroup").v[4]; }); }
