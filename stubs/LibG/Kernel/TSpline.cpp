// Plain stand-in of the native geometry kernel (libLibG.so), area: T-spline surfaces. A TSplineSurface record keeps its
// control vertices as Point parts (so a transform moves them) and its numbers as [smooth mode, face count, then each
// face's side count and vertex indices]; the stand-in's surface passes through its control vertices. Its edges are the
// distinct vertex pairs along the face loops, in the order they first appear; an edge of one face is a border edge, of
// more than two a non-manifold one. A T-point is an inner vertex of three edges, two of them in line (it sits on a side
// of the face across); a star point another inner vertex of other than four edges.
// A TSplineVertex, TSplineEdge or TSplineFace record holds its index and shares its surface record as its one part.
// Its B-rep (Topology.h) has a face for each of its faces, in their order, bounded by the face's control polygon, so
// the B-rep's faces and edges come in the surface's own order; a B-rep vertex is the surface's vertex at its position.
// Reflections added to a surface follow its control vertices as TSplineReflection parts: [radial] and the Plane
// reflected across as its part. A vertex's UVN frame is its position, the unit directions of the first and the last
// side of the first face it bounds (the surface's U and V on that face) and their cross product; a face's is that of
// its first vertex placed at its vertices' center; an edge's is at its midpoint, U along it, N its first face's normal.
#include "Topology.h"

#include <algorithm>
#include <array>
#include <sstream>
#include <utility>

using namespace libg;

// Topology, Vertex, Edge and Face, the bases T-splines share with the solids' topology, are defined in Topology.cpp.
static KindDef ts_topology_kind("TSplineTopology", "Topology"),
    ts_surface_kind("TSplineSurface", "TSplineTopology"), ts_vertex_kind("TSplineVertex", "Vertex"),
    ts_edge_kind("TSplineEdge", "Edge"), ts_face_kind("TSplineFace", "Face"),
    ts_reflection_kind("TSplineReflection", "DSObject", "n"), ts_frame_kind("TSplineUVNFrame", "DSObject", "puua");

namespace {

struct TSpline {
    bool smooth = false;
    std::vector<Vec3> verts;
    std::vector<std::vector<unsigned>> faces;
    std::vector<std::pair<unsigned, unsigned>> edges;
    std::vector<int> edge_faces; // how many faces each edge bounds

    explicit TSpline(const Obj& o) {
        for (auto& p : o.parts)
            if (p->kind == "Point") verts.push_back(p->at(0));
        smooth = o.v[0] != 0;
        for (size_t f = 0, i = 2; f < (size_t)o.v[1]; ++f) {
            size_t n = (size_t)o.v[i++];
            faces.emplace_back(o.v.begin() + i, o.v.begin() + i + n);
            i += n;
        }
        for (auto& face : faces)
            for (size_t k = 0; k < face.size(); ++k) {
                size_t e = edge_index(face[k], face[(k + 1) % face.size()]);
                if (e == edges.size()) { edges.push_back({face[k], face[(k + 1) % face.size()]}); edge_faces.push_back(0); }
                ++edge_faces[e];
            }
    }
    size_t edge_index(unsigned a, unsigned b) const { // edges.size() when there is none
        size_t e = 0;
        while (e < edges.size() && edges[e] != std::make_pair(a, b) && edges[e] != std::make_pair(b, a)) ++e;
        return e;
    }
    bool border_edge(size_t e) const { return edge_faces[e] == 1; }
    std::vector<size_t> face_edges(size_t f) const {
        std::vector<size_t> es;
        for (size_t k = 0; k < faces[f].size(); ++k) es.push_back(edge_index(faces[f][k], faces[f][(k + 1) % faces[f].size()]));
        return es;
    }
    bool border_face(size_t f) const {
        for (size_t e : face_edges(f))
            if (border_edge(e)) return true;
        return false;
    }
    bool has(size_t f, unsigned v) const { return std::find(faces[f].begin(), faces[f].end(), v) != faces[f].end(); }
    int valence(unsigned v) const {
        int n = 0;
        for (auto& e : edges) n += e.first == v || e.second == v;
        return n;
    }
    bool border_vertex(unsigned v) const {
        for (size_t e = 0; e < edges.size(); ++e)
            if (border_edge(e) && (edges[e].first == v || edges[e].second == v)) return true;
        return false;
    }
    bool t_point(unsigned v) const {
        if (border_vertex(v) || valence(v) != 3) return false;
        std::vector<Vec3> d;
        for (auto& e : edges)
            if (e.first == v || e.second == v) d.push_back(unit(verts[e.first == v ? e.second : e.first] - verts[v]));
        return d[0].dot(d[1]) < kTol - 1 || d[1].dot(d[2]) < kTol - 1 || d[2].dot(d[0]) < kTol - 1;
    }
    bool star_point(unsigned v) const { return !border_vertex(v) && valence(v) != 4 && !t_point(v); }
    // Its faces make one fan about it (closed inside, open on the border), each of its edges on at most two faces.
    bool manifold(unsigned v) const {
        int n = 0;
        for (size_t f = 0; f < faces.size(); ++f) n += has(f, v);
        for (size_t e = 0; e < edges.size(); ++e)
            if ((edges[e].first == v || edges[e].second == v) && edge_faces[e] > 2) return false;
        return n == valence(v) - (border_vertex(v) ? 1 : 0);
    }
    // The surface's U, V and normal on a face: see the top of the file.
    std::array<Vec3, 3> uvn(const std::vector<unsigned>& f) const {
        Vec3 u = unit(verts[f[1]] - verts[f[0]]), w = unit(verts[f.back()] - verts[f[0]]);
        return {u, w, unit(u.cross(w))};
    }
};

void* lend_surface(const std::vector<Vec3>& verts, const std::vector<std::vector<unsigned>>& faces, bool smooth) {
    Ref s = make("TSplineSurface", {smooth ? 1.0 : 0.0, (double)faces.size()});
    for (auto& face : faces) {
        s->v.push_back((double)face.size());
        s->v.insert(s->v.end(), face.begin(), face.end());
    }
    for (Vec3 p : verts) s->parts.push_back(make("Point", {p.x, p.y, p.z}));
    return lend(s);
}

void check_spans(std::initializer_list<int> spans) {
    for (int s : spans)
        if (s < 1) fail(Exc::ArgumentOutOfRange, "a T-spline needs at least one span each way", "spans");
}

// An element record (vertex, edge or face) of the surface, by its index.
Ref element(void* surface, int index, size_t count, const char* kind) {
    obj(surface, "TSplineTopology");
    if (index < 0 || (size_t)index >= count) fail(Exc::ArgumentOutOfRange, "no such index on the T-spline", "index");
    Ref e = make(kind, {(double)index});
    e->parts.push_back(ref(surface, "TSplineTopology"));
    return e;
}

TSpline surface_of(void* h) { return TSpline(obj(h, "TSplineTopology")); }
unsigned index_of(void* h, const char* kind) { return (unsigned)obj(h, kind).v[0]; }
TSpline owner_of(void* h, const char* kind) { return TSpline(*obj(h, kind).parts[0]); }

// A list of the owner's vertices, edges or faces (count of them) that pass the test.
void* list_where(const char* list_kind, const char* kind, size_t count, const Ref& owner, std::function<bool(unsigned)> keep) {
    std::vector<Ref> items;
    for (unsigned i = 0; i < count; ++i)
        if (keep(i)) items.push_back(libg::element(kind, (int)i, owner));
    return lend(object_list(list_kind, items));
}

void* lend_frame(Vec3 p, Vec3 u, Vec3 v, Vec3 n) {
    return lend(make("TSplineUVNFrame", {p.x, p.y, p.z, u.x, u.y, u.z, v.x, v.y, v.z, n.x, n.y, n.z}));
}

// The T-spline record of an element of a T-spline's B-rep (a base kind record), the record itself when it is one
// already, else null.
void* cast(void* h, const char* base, const char* kind) {
    auto* r = static_cast<Ref*>(h);
    if (!r || !*r) return nullptr;
    if (is_a((*r)->kind, kind)) return lend(*r);
    if ((*r)->kind != base || !is_a((*r)->parts.at(0)->kind, "TSplineTopology")) return nullptr;
    const Ref& owner = (*r)->parts[0];
    int i = (int)(*r)->v[0];
    if (std::string(base) == "Vertex") {
        Vec3 p = brep_of(*owner).vertices.at(i);
        TSpline t(*owner);
        for (i = 0; (t.verts[i] - p).length() > kTol; ++i) {}
    }
    return lend(libg::element(kind, i, owner));
}

// Its faces: a patch bounded by each face's control polygon, in face order.
struct TSplineFaces {
    TSplineFaces() {
        define_faces("TSplineTopology", [](const Obj& o) {
            TSpline t(o);
            std::vector<Ref> surfaces;
            for (auto& f : t.faces) {
                std::vector<Vec3> corners;
                for (unsigned v : f) corners.push_back(t.verts[v]);
                surfaces.push_back(make_surface(Planar, {make_polygon("Polygon", corners)}));
            }
            return surfaces;
        });
    }
} ts_faces;

} // namespace

LIBG_CLASS(TSplineTopology)
LIBG_CLASS(TSplineSurface)
LIBG_CAST(TSplineSurface)
LIBG_CLASS(TSplineVertex)
LIBG_CLASS(TSplineEdge)
LIBG_CLASS(TSplineFace)
LIBG_CLASS(TSplineReflection)
LIBG_CLASS(TSplineUVNFrame)

// A box about its center, with the given spans along x, y and z; its faces wind outwards.
LIBG_EXPORT void* TSplineSurface_by_box_lengths__SWIG_14(void* origin, double w, double l, double h, int xs, int ys, int zs) {
    return guard([&] {
        Vec3 center = point_of(origin);
        if (w < kTol || l < kTol || h < kTol) fail(Exc::Argument, "the box needs a positive width, length and height", "w");
        check_spans({xs, ys, zs});
        const int n[3] = {xs, ys, zs};
        const double size[3] = {w, l, h};
        std::vector<Vec3> verts;
        std::map<std::array<int, 3>, unsigned> ids;
        auto vertex = [&](std::array<int, 3> g) {
            auto it = ids.find(g);
            if (it != ids.end()) return it->second;
            Vec3 p = center + Vec3{size[0] * ((double)g[0] / n[0] - 0.5), size[1] * ((double)g[1] / n[1] - 0.5),
                                   size[2] * ((double)g[2] / n[2] - 0.5)};
            verts.push_back(p);
            return ids[g] = (unsigned)verts.size() - 1;
        };
        std::vector<std::vector<unsigned>> faces;
        for (int a = 0; a < 3; ++a) {
            int u = (a + 1) % 3, v = (a + 2) % 3;
            for (int side : {0, n[a]})
                for (int i = 0; i < n[u]; ++i)
                    for (int j = 0; j < n[v]; ++j) {
                        std::vector<unsigned> face;
                        for (auto [du, dv] : {std::pair{0, 0}, {1, 0}, {1, 1}, {0, 1}}) {
                            std::array<int, 3> g{};
                            g[a] = side; g[u] = i + du; g[v] = j + dv;
                            face.push_back(vertex(g));
                        }
                        if (side == 0) std::swap(face[1], face[3]);
                        faces.push_back(face);
                    }
        }
        return lend_surface(verts, faces, false);
    });
}

// A plane patch through root with the normal: the corners' x and y are taken along the plane's default x and y axes.
LIBG_EXPORT void* TSplineSurface_by_plane_origin_normal__SWIG_2(void* root, void* normal, void* min_corner,
                                                              void* max_corner, int xs, int ys) {
    return guard([&] {
        Vec3 o = point_of(root), n = unit(vector_of(normal)), lo = point_of(min_corner), hi = point_of(max_corner);
        if (hi.x - lo.x < kTol || hi.y - lo.y < kTol) fail(Exc::Argument, "the corners span no area", "max_corner");
        check_spans({xs, ys});
        Vec3 x = default_x_axis(n), y = n.cross(x);
        std::vector<Vec3> verts;
        for (int j = 0; j <= ys; ++j)
            for (int i = 0; i <= xs; ++i)
                verts.push_back(o + x * (lo.x + (hi.x - lo.x) * i / xs) + y * (lo.y + (hi.y - lo.y) * j / ys));
        std::vector<std::vector<unsigned>> faces;
        for (int j = 0; j < ys; ++j)
            for (int i = 0; i < xs; ++i) {
                unsigned a = (unsigned)(j * (xs + 1) + i);
                faces.push_back({a, a + 1, a + 1 + (unsigned)(xs + 1), a + (unsigned)(xs + 1)});
            }
        return lend_surface(verts, faces, false);
    });
}

LIBG_EXPORT int TSplineSurface_is_in_box_mode(void* h) { return guard([&] { return surface_of(h).smooth ? 0 : 1; }); }

LIBG_EXPORT char* TSplineSurface_as_string(void* h) {
    return guard([&] {
        TSpline t = surface_of(h);
        std::ostringstream s;
        s << "TSplineSurface(" << t.verts.size() << " vertices, " << t.edges.size() << " edges, " << t.faces.size()
          << " faces, " << (t.smooth ? "smooth" : "box") << " mode)";
        return out_string(s.str());
    });
}

// The stand-in's own plain tsm text: a header, the vertices (scaled), then each face's side count and vertex indices.
LIBG_EXPORT char* TSplineSurface_serialize_as_tsm(void* h, double scale_factor) {
    return guard([&] {
        TSpline t = surface_of(h);
        std::ostringstream s;
        s << "TSM 1 " << (t.smooth ? "smooth" : "box") << "\nvertices " << t.verts.size() << "\n";
        for (Vec3 p : t.verts) s << p.x * scale_factor << " " << p.y * scale_factor << " " << p.z * scale_factor << "\n";
        s << "faces " << t.faces.size() << "\n";
        for (auto& face : t.faces) {
            s << face.size();
            for (unsigned v : face) s << " " << v;
            s << "\n";
        }
        return out_string(s.str());
    });
}

// Reads what serialize_as_tsm writes, its coordinates divided by the scale it was written at, in the mode asked for.
LIBG_EXPORT void* TSplineSurface_deserialize_from_tsm__SWIG_0(const char* content, double scale_factor, int in_smooth_mode) {
    return guard([&] {
        auto check = [](bool ok) { if (!ok) fail(Exc::Application, "the text is not a tsm the stand-in writes"); };
        std::istringstream s(content ? content : "");
        std::string tsm, mode, vertices, faces_word;
        int version = 0;
        size_t n = 0, m = 0;
        check(bool(s >> tsm >> version >> mode >> vertices >> n) && tsm == "TSM" && vertices == "vertices");
        std::vector<Vec3> verts(n);
        for (Vec3& p : verts) {
            s >> p.x >> p.y >> p.z;
            p = p * (1 / scale_factor);
        }
        check(bool(s >> faces_word >> m) && faces_word == "faces");
        std::vector<std::vector<unsigned>> faces(m);
        for (auto& f : faces) {
            size_t sides = 0;
            s >> sides;
            f.resize(sides);
            for (unsigned& v : f) check(bool(s >> v) && v < n);
        }
        check(bool(s));
        return lend_surface(verts, faces, in_smooth_mode != 0);
    });
}

// A new surface with the vertices moved by the vector. On the stand-in's surface, which passes through its control
// vertices, moving on the surface and moving the control vertex are the same.
LIBG_EXPORT void* TSplineSurface_move_vertices(void* h, void* vertices, void* vector, int on_surface) {
    return guard([&] {
        (void)on_surface;
        Ref& surface = ref(h, "TSplineSurface");
        Vec3 d = vector_of(vector);
        Ref moved = clone(obj(h, "TSplineSurface"));
        for (auto& v : items_of(vertices, "TSplineVertexList")) {
            if (!v || !is_a(v->kind, "TSplineVertex") || v->parts[0] != surface)
                fail(Exc::Argument, "a vertex to move is not a vertex of this T-spline", "vertices");
            Obj& p = *moved->parts[(size_t)v->v[0]];
            p.put(0, p.at(0) + d);
        }
        return lend(moved);
    });
}

LIBG_EXPORT unsigned TSplineTopology_vertices_count(void* h) { return guard([&] { return (unsigned)surface_of(h).verts.size(); }); }
LIBG_EXPORT unsigned TSplineTopology_edges_count(void* h) { return guard([&] { return (unsigned)surface_of(h).edges.size(); }); }
LIBG_EXPORT unsigned TSplineTopology_faces_count(void* h) { return guard([&] { return (unsigned)surface_of(h).faces.size(); }); }

LIBG_EXPORT void* TSplineTopology_vertex_by_index(void* h, int i) {
    return guard([&] { return lend(element(h, i, surface_of(h).verts.size(), "TSplineVertex")); });
}
LIBG_EXPORT void* TSplineTopology_face_by_index(void* h, int i) {
    return guard([&] { return lend(element(h, i, surface_of(h).faces.size(), "TSplineFace")); });
}

LIBG_EXPORT void* TSplineTopology_star_point_vertices(void* h) {
    return guard([&] {
        TSpline t = surface_of(h);
        Ref list = make("TSplineVertexList");
        for (unsigned v = 0; v < t.verts.size(); ++v)
            if (t.star_point(v)) list->parts.push_back(element(h, (int)v, t.verts.size(), "TSplineVertex"));
        return lend(list);
    });
}

LIBG_EXPORT void* TSplineTopology_border_edges(void* h) {
    return guard([&] {
        TSpline t = surface_of(h);
        Ref list = make("TSplineEdgeList");
        for (size_t e = 0; e < t.edges.size(); ++e)
            if (t.border_edge(e)) list->parts.push_back(element(h, (int)e, t.edges.size(), "TSplineEdge"));
        return lend(list);
    });
}

// Its subsets (see the top of the file): a regular vertex is none of a star point, a T-point and a non-manifold vertex;
// an inner edge bounds two faces; a border face has a border edge; a regular face has four sides, an n-gon other than four.
#define LIBG_TS_SUBSET(name, list, kind, all, test)                                                                    \
    LIBG_EXPORT void* TSplineTopology_##name(void* h) {                                                              \
        return guard([&] {                                                                                           \
            TSpline t = surface_of(h);                                                                               \
            return list_where(#list, #kind, t.all.size(), ref(h, "TSplineTopology"), [&](unsigned i) { return test; }); \
        }); }
LIBG_TS_SUBSET(border_vertices, TSplineVertexList, TSplineVertex, verts, t.border_vertex(i))
LIBG_TS_SUBSET(inner_vertices, TSplineVertexList, TSplineVertex, verts, !t.border_vertex(i))
LIBG_TS_SUBSET(regular_vertices, TSplineVertexList, TSplineVertex, verts, !t.star_point(i) && !t.t_point(i) && t.manifold(i))
LIBG_TS_SUBSET(t_point_vertices, TSplineVertexList, TSplineVertex, verts, t.t_point(i))
LIBG_TS_SUBSET(non_manifold_vertices, TSplineVertexList, TSplineVertex, verts, !t.manifold(i))
LIBG_TS_SUBSET(inner_edges, TSplineEdgeList, TSplineEdge, edges, t.edge_faces[i] == 2)
LIBG_TS_SUBSET(non_manifold_edges, TSplineEdgeList, TSplineEdge, edges, t.edge_faces[i] > 2)
LIBG_TS_SUBSET(border_faces, TSplineFaceList, TSplineFace, faces, t.border_face(i))
LIBG_TS_SUBSET(inner_faces, TSplineFaceList, TSplineFace, faces, !t.border_face(i))
LIBG_TS_SUBSET(regular_faces, TSplineFaceList, TSplineFace, faces, t.faces[i].size() == 4)
LIBG_TS_SUBSET(n_gon_faces, TSplineFaceList, TSplineFace, faces, t.faces[i].size() != 4)

// Closed: no border edge; water tight: every edge on two faces.
LIBG_EXPORT int TSplineSurface_is_closed(void* h) {
    return guard([&] { TSpline t = surface_of(h); return (int)std::none_of(t.edge_faces.begin(), t.edge_faces.end(), [](int n) { return n == 1; }); });
}
LIBG_EXPORT int TSplineSurface_is_water_tight(void* h) {
    return guard([&] { TSpline t = surface_of(h); return (int)std::all_of(t.edge_faces.begin(), t.edge_faces.end(), [](int n) { return n == 2; }); });
}

LIBG_EXPORT void* TSplineVertex_cast__SWIG_1(void* h) { return guard([&] { return cast(h, "Vertex", "TSplineVertex"); }); }
LIBG_EXPORT void* TSplineEdge_cast(void* h) { return guard([&] { return cast(h, "Edge", "TSplineEdge"); }); }
LIBG_EXPORT void* TSplineFace_cast(void* h) { return guard([&] { return cast(h, "Face", "TSplineFace"); }); }

// The edges at a vertex, and the faces it bounds.
LIBG_EXPORT void* TSplineVertex_adjacent_edges(void* h) {
    return guard([&] {
        TSpline t = owner_of(h, "TSplineVertex");
        unsigned v = index_of(h, "TSplineVertex");
        return list_where("EdgeList", "TSplineEdge", t.edges.size(), obj(h, "TSplineVertex").parts[0],
                          [&](unsigned e) { return t.edges[e].first == v || t.edges[e].second == v; });
    });
}
LIBG_EXPORT void* TSplineVertex_adjacent_faces(void* h) {
    return guard([&] {
        TSpline t = owner_of(h, "TSplineVertex");
        unsigned v = index_of(h, "TSplineVertex");
        return list_where("FaceList", "TSplineFace", t.faces.size(), obj(h, "TSplineVertex").parts[0], [&](unsigned f) { return t.has(f, v); });
    });
}
LIBG_EXPORT int TSplineVertex_is_star_point(void* h) {
    return guard([&] { return (int)owner_of(h, "TSplineVertex").star_point(index_of(h, "TSplineVertex")); });
}
LIBG_EXPORT int TSplineVertex_is_t_point(void* h) {
    return guard([&] { return (int)owner_of(h, "TSplineVertex").t_point(index_of(h, "TSplineVertex")); });
}
LIBG_EXPORT int TSplineVertex_is_manifold(void* h) {
    return guard([&] { return (int)owner_of(h, "TSplineVertex").manifold(index_of(h, "TSplineVertex")); });
}
// Its valence as its surface sees it: a T-point's missing fourth edge counts.
LIBG_EXPORT unsigned TSplineVertex_functional_valence(void* h) {
    return guard([&] {
        TSpline t = owner_of(h, "TSplineVertex");
        unsigned v = index_of(h, "TSplineVertex");
        return (unsigned)(t.valence(v) + t.t_point(v));
    });
}

LIBG_EXPORT int TSplineEdge_index(void* h) { return guard([&] { return (int)index_of(h, "TSplineEdge"); }); }
LIBG_EXPORT int TSplineEdge_is_border(void* h) {
    return guard([&] { return (int)owner_of(h, "TSplineEdge").border_edge(index_of(h, "TSplineEdge")); });
}
LIBG_EXPORT int TSplineEdge_is_manifold(void* h) {
    return guard([&] { return (int)(owner_of(h, "TSplineEdge").edge_faces[index_of(h, "TSplineEdge")] <= 2); });
}
LIBG_EXPORT void* TSplineEdge_uv_n_frame(void* h) {
    return guard([&] {
        TSpline t = owner_of(h, "TSplineEdge");
        size_t e = index_of(h, "TSplineEdge"), f = 0;
        auto bounds = [&](size_t f) { auto es = t.face_edges(f); return std::count(es.begin(), es.end(), e) > 0; };
        while (!bounds(f)) ++f;
        Vec3 a = t.verts[t.edges[e].first], b = t.verts[t.edges[e].second], u = unit(b - a), n = t.uvn(t.faces[f])[2];
        return lend_frame((a + b) * 0.5, u, n.cross(u), n);
    });
}

LIBG_EXPORT int TSplineFace_index(void* h) { return guard([&] { return (int)index_of(h, "TSplineFace"); }); }
// The edges around it.
LIBG_EXPORT int TSplineFace_valence(void* h) {
    return guard([&] { return (int)owner_of(h, "TSplineFace").face_edges(index_of(h, "TSplineFace")).size(); });
}
LIBG_EXPORT void* TSplineFace_uv_n_frame(void* h) {
    return guard([&] {
        TSpline t = owner_of(h, "TSplineFace");
        auto& f = t.faces[index_of(h, "TSplineFace")];
        Vec3 c;
        for (unsigned v : f) c = c + t.verts[v];
        auto [u, v, n] = t.uvn(f);
        return lend_frame(c * (1.0 / f.size()), u, v, n);
    });
}

LIBG_EXPORT unsigned TSplineVertex_index(void* h) { return guard([&] { return index_of(h, "TSplineVertex"); }); }
LIBG_EXPORT void* TSplineVertex_point_geometry(void* h) {
    return guard([&] { return new_point(owner_of(h, "TSplineVertex").verts[index_of(h, "TSplineVertex")]); });
}
LIBG_EXPORT unsigned TSplineVertex_valence(void* h) {
    return guard([&] { return (unsigned)owner_of(h, "TSplineVertex").valence(index_of(h, "TSplineVertex")); });
}

LIBG_EXPORT int TSplineFace_sides(void* h) {
    return guard([&] { return (int)owner_of(h, "TSplineFace").faces[index_of(h, "TSplineFace")].size(); });
}

// ---- reflections ----
LIBG_EXPORT void* TSplineReflection_by_axial(void* plane) {
    return guard([&] {
        Ref r = make("TSplineReflection", {0});
        r->parts.push_back(clone(obj(plane, "Plane")));
        return lend(r);
    });
}
LIBG_EXPORT int TSplineReflection_is_radial(void* h) { return guard([&] { return obj(h, "TSplineReflection").v[0] != 0; }); }
LIBG_EXPORT void* TSplineReflection_plane(void* h) { return guard([&] { return lend(clone(*obj(h, "TSplineReflection").parts[0])); }); }
// An axial reflection's axis is its plane's normal; it has no radial segments.
LIBG_EXPORT void* TSplineReflection_axis(void* h) { return guard([&] { return new_vector(obj(h, "TSplineReflection").parts[0]->at(3)); }); }
LIBG_EXPORT int TSplineReflection_segments_count(void* h) { return guard([&] { obj(h, "TSplineReflection"); return 0; }); }
LIBG_EXPORT double TSplineReflection_segment_angle(void* h) { return guard([&] { obj(h, "TSplineReflection"); return 0.0; }); }

// A new surface with the reflections added to those it has; the stand-in keeps them and does not weld.
LIBG_EXPORT void* TSplineSurface_add_reflections(void* h, void* reflections, int weld, double weld_tolerance) {
    return guard([&] {
        (void)weld; (void)weld_tolerance;
        Ref s = clone(obj(h, "TSplineSurface"));
        for (auto& r : items_of(reflections, "TSplineReflectionList")) {
            if (!r || r->kind != "TSplineReflection") fail(Exc::Argument, "an item to add is no reflection", "reflections");
            s->parts.push_back(clone(*r));
        }
        return lend(s);
    });
}
LIBG_EXPORT void* TSplineSurface_reflections(void* h) {
    return guard([&] {
        Ref list = make("TSplineReflectionList");
        for (auto& p : obj(h, "TSplineSurface").parts)
            if (p->kind == "TSplineReflection") list->parts.push_back(clone(*p));
        return lend(list);
    });
}
LIBG_EXPORT void* TSplineSurface_remove_reflections(void* h) {
    return guard([&] {
        Ref s = clone(obj(h, "TSplineSurface"));
        auto& parts = s->parts;
        parts.erase(std::remove_if(parts.begin(), parts.end(), [](const Ref& p) { return p->kind == "TSplineReflection"; }), parts.end());
        return lend(s);
    });
}

LIBG_EXPORT void* TSplineVertex_uv_n_frame(void* h) {
    return guard([&] {
        TSpline t = owner_of(h, "TSplineVertex");
        unsigned v = index_of(h, "TSplineVertex");
        for (size_t f = 0; f < t.faces.size(); ++f)
            if (t.has(f, v)) {
                auto [u, w, n] = t.uvn(t.faces[f]);
                return lend_frame(t.verts[v], u, w, n);
            }
        fail(Exc::InvalidOperation, "the vertex bounds no face", "vertex");
    });
}
LIBG_EXPORT void* TSplineUVNFrame_position(void* h) { return guard([&] { return new_point(obj(h, "TSplineUVNFrame").at(0)); }); }
LIBG_EXPORT void* TSplineUVNFrame_u(void* h) { return guard([&] { return new_vector(obj(h, "TSplineUVNFrame").at(3)); }); }
LIBG_EXPORT void* TSplineUVNFrame_v(void* h) { return guard([&] { return new_vector(obj(h, "TSplineUVNFrame").at(6)); }); }
LIBG_EXPORT void* TSplineUVNFrame_normal(void* h) { return guard([&] { return new_vector(obj(h, "TSplineUVNFrame").at(9)); }); }
