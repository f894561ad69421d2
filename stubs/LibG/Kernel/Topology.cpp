// Plain stand-in of the native geometry kernel (libLibG.so), area: topology. Sews the B-rep of a topology owner from
// the faces it names, and answers the entry points of Topology and of its Face, Edge, Vertex, Loop and CoEdge records.
// See Topology.h.
#include "Topology.h"

namespace libg {

static KindDef topology_kind("Topology", "Geometry"), face_kind("Face", "DSObject"), edge_kind("Edge", "DSObject"),
    vertex_kind("Vertex", "DSObject"), loop_kind("Loop", "DSObject"), coedge_kind("CoEdge", "DSObject");

static std::map<std::string, FacesFn>& faces_table() {
    static std::map<std::string, FacesFn> table;
    return table;
}

void define_faces(const std::string& kind, FacesFn f) { faces_table()[kind] = std::move(f); }

static std::vector<Ref> faces_of(const Obj& owner) {
    for (std::string k = owner.kind; !k.empty(); k = kind_info(k).base) {
        auto it = faces_table().find(k);
        if (it != faces_table().end()) return it->second(owner);
    }
    fail(Exc::InvalidOperation, "a " + owner.kind + " has no faces");
}

Brep brep_of(const Obj& owner) {
    Brep b;
    auto vertex = [&](Vec3 p) {
        for (size_t i = 0; i < b.vertices.size(); ++i)
            if ((b.vertices[i] - p).length() < kTol) return (int)i;
        b.vertices.push_back(p);
        return (int)b.vertices.size() - 1;
    };
    auto add = [](std::vector<int>& list, int i) {
        for (int j : list) if (j == i) return;
        list.push_back(i);
    };
    for (auto& surface : faces_of(owner)) {
        int f = (int)b.faces.size();
        Brep::Face face{surface, {}, {}};
        for (auto& c : perimeter_curves(*surface)) {
            const CurveOps& ops = curve_ops(*c);
            int v0 = vertex(ops.at(*c, 0)), v1 = vertex(ops.at(*c, 1));
            Vec3 mid = ops.at(*c, 0.5);
            int e = -1;
            for (size_t i = 0; i < b.edges.size() && e < 0; ++i) {
                auto& x = b.edges[i];
                bool ends = (x.v0 == v0 && x.v1 == v1) || (x.v0 == v1 && x.v1 == v0);
                if (ends && (curve_ops(*x.curve).at(*x.curve, 0.5) - mid).length() < kTol) e = (int)i;
            }
            if (e < 0) {
                b.edges.push_back({v0, v1, c, {}});
                e = (int)b.edges.size() - 1;
            }
            if (face.loops.empty() || b.coedges.back().v1 != v0) {
                face.loops.push_back((int)b.loops.size());
                b.loops.push_back({f, {}});
            }
            const Obj& ec = *b.edges[e].curve;
            bool reversed = ops.tangent(*c, 0.5).dot(curve_ops(ec).tangent(ec, 0.5)) < 0;
            b.loops.back().coedges.push_back((int)b.coedges.size());
            b.coedges.push_back({e, (int)b.loops.size() - 1, v0, v1, reversed});
            add(b.edges[e].faces, f);
            add(face.edges, e);
            add(face.vertices, v0);
            add(face.vertices, v1);
        }
        b.faces.push_back(face);
    }
    return b;
}

Ref element(const char* kind, int index, const Ref& owner) {
    Ref e = make(kind, {double(index)});
    e->parts.push_back(owner);
    return e;
}

// Every face's triangles.
static struct TopologyTriangles {
    TopologyTriangles() {
        define_tessellator("Topology", [](const Obj& owner, Graphics& g) {
            for (auto& s : faces_of(owner)) tessellate_surface(*s, g);
        });
    }
} topology_triangles;

// The owner of an element record and the index it has in the owner's B-rep.
struct Element {
    Ref owner;
    Brep brep;
    int index;
};

static Element element_of(void* h, const char* kind) {
    Obj& e = obj(h, kind);
    Element el{e.parts.at(0), brep_of(*e.parts.at(0)), (int)e.v.at(0)};
    const std::string k = kind;
    size_t count = k == "Face" ? el.brep.faces.size() : k == "Edge" ? el.brep.edges.size() : k == "Loop" ? el.brep.loops.size()
                 : k == "CoEdge" ? el.brep.coedges.size() : el.brep.vertices.size();
    if (el.index < 0 || (size_t)el.index >= count) fail(Exc::InvalidOperation, std::string("the ") + kind + " is no longer in its owner");
    return el;
}

static void* list_of(const char* list_kind, const char* kind, const std::vector<int>& indices, const Ref& owner) {
    std::vector<Ref> items;
    for (int i : indices) items.push_back(element(kind, i, owner));
    return lend(object_list(list_kind, items));
}

static std::vector<int> all(size_t n) {
    std::vector<int> v;
    for (size_t i = 0; i < n; ++i) v.push_back((int)i);
    return v;
}

} // namespace libg

using namespace libg;

// ---- Topology ----
LIBG_CLASS(Topology)

LIBG_EXPORT char* Topology_type_name(void* h) { return guard([&] { return out_string(obj(h, "Topology").kind); }); }

LIBG_EXPORT void* Topology_vertices(void* h) {
    return guard([&] { obj(h, "Topology"); Ref& o = ref(h, "Topology"); return list_of("VertexList", "Vertex", all(brep_of(*o).vertices.size()), o); });
}
LIBG_EXPORT void* Topology_edges(void* h) {
    return guard([&] { obj(h, "Topology"); Ref& o = ref(h, "Topology"); return list_of("EdgeList", "Edge", all(brep_of(*o).edges.size()), o); });
}
LIBG_EXPORT void* Topology_faces(void* h) {
    return guard([&] { obj(h, "Topology"); Ref& o = ref(h, "Topology"); return list_of("FaceList", "Face", all(brep_of(*o).faces.size()), o); });
}

// ---- Face ----
LIBG_CLASS(Face)

LIBG_EXPORT void* Face_edges(void* h) {
    return guard([&] { Element f = element_of(h, "Face"); return list_of("EdgeList", "Edge", f.brep.faces[f.index].edges, f.owner); });
}
LIBG_EXPORT void* Face_vertices(void* h) {
    return guard([&] { Element f = element_of(h, "Face"); return list_of("VertexList", "Vertex", f.brep.faces[f.index].vertices, f.owner); });
}
LIBG_EXPORT void* Face_surface_geometry(void* h) {
    return guard([&] { Element f = element_of(h, "Face"); return lend(clone(*f.brep.faces[f.index].surface)); });
}
LIBG_EXPORT void* Face_parent(void* h) { return guard([&] { return lend(element_of(h, "Face").owner); }); }
LIBG_EXPORT void* Face_loops(void* h) {
    return guard([&] { Element f = element_of(h, "Face"); return list_of("LoopList", "Loop", f.brep.faces[f.index].loops, f.owner); });
}

// ---- Loop ----
LIBG_CLASS(Loop)

LIBG_EXPORT void* Loop_face(void* h) {
    return guard([&] { Element l = element_of(h, "Loop"); return lend(element("Face", l.brep.loops[l.index].face, l.owner)); });
}
LIBG_EXPORT void* Loop_co_edges(void* h) {
    return guard([&] { Element l = element_of(h, "Loop"); return list_of("CoEdgeList", "CoEdge", l.brep.loops[l.index].coedges, l.owner); });
}
LIBG_EXPORT int Loop_is_external(void* h) {
    return guard([&] { Element l = element_of(h, "Loop"); return l.brep.faces[l.brep.loops[l.index].face].loops[0] == l.index; });
}

// ---- CoEdge ----
LIBG_CLASS(CoEdge)

// The coedge `step` places on from this one around its loop.
static void* coedge_around(void* h, int step) {
    Element c = element_of(h, "CoEdge");
    auto& loop = c.brep.loops[c.brep.coedges[c.index].loop].coedges;
    int n = (int)loop.size(), i = 0;
    while (loop[i] != c.index) ++i;
    return lend(element("CoEdge", loop[((i + step) % n + n) % n], c.owner));
}
LIBG_EXPORT void* CoEdge_next(void* h) { return guard([&] { return coedge_around(h, 1); }); }
LIBG_EXPORT void* CoEdge_previous(void* h) { return guard([&] { return coedge_around(h, -1); }); }
// The other face's coedge on the same edge; none on an edge of one face.
LIBG_EXPORT void* CoEdge_partner(void* h) {
    return guard([&] {
        Element c = element_of(h, "CoEdge");
        for (size_t i = 0; i < c.brep.coedges.size(); ++i)
            if ((int)i != c.index && c.brep.coedges[i].edge == c.brep.coedges[c.index].edge) return lend(element("CoEdge", (int)i, c.owner));
        return lend(nullptr);
    });
}
LIBG_EXPORT void* CoEdge_edge(void* h) {
    return guard([&] { Element c = element_of(h, "CoEdge"); return lend(element("Edge", c.brep.coedges[c.index].edge, c.owner)); });
}
LIBG_EXPORT void* CoEdge_start_vertex(void* h) {
    return guard([&] { Element c = element_of(h, "CoEdge"); return lend(element("Vertex", c.brep.coedges[c.index].v0, c.owner)); });
}
LIBG_EXPORT void* CoEdge_end_vertex(void* h) {
    return guard([&] { Element c = element_of(h, "CoEdge"); return lend(element("Vertex", c.brep.coedges[c.index].v1, c.owner)); });
}
LIBG_EXPORT int CoEdge_reversed(void* h) {
    return guard([&] { Element c = element_of(h, "CoEdge"); return c.brep.coedges[c.index].reversed; });
}
LIBG_EXPORT void* CoEdge_loop(void* h) {
    return guard([&] { Element c = element_of(h, "CoEdge"); return lend(element("Loop", c.brep.coedges[c.index].loop, c.owner)); });
}

// ---- Edge ----
LIBG_CLASS(Edge)

LIBG_EXPORT void* Edge_curve_geometry(void* h) {
    return guard([&] { Element e = element_of(h, "Edge"); return lend(clone(*e.brep.edges[e.index].curve)); });
}
LIBG_EXPORT void* Edge_adjacent_faces(void* h) {
    return guard([&] { Element e = element_of(h, "Edge"); return list_of("FaceList", "Face", e.brep.edges[e.index].faces, e.owner); });
}
LIBG_EXPORT void* Edge_start_vertex(void* h) {
    return guard([&] { Element e = element_of(h, "Edge"); return lend(element("Vertex", e.brep.edges[e.index].v0, e.owner)); });
}
LIBG_EXPORT void* Edge_end_vertex(void* h) {
    return guard([&] { Element e = element_of(h, "Edge"); return lend(element("Vertex", e.brep.edges[e.index].v1, e.owner)); });
}
LIBG_EXPORT void* Edge_parent(void* h) { return guard([&] { return lend(element_of(h, "Edge").owner); }); }
// The coedges that run along the edge, one for each face it bounds.
LIBG_EXPORT void* Edge_co_edges(void* h) {
    return guard([&] {
        Element e = element_of(h, "Edge");
        std::vector<int> coedges;
        for (size_t i = 0; i < e.brep.coedges.size(); ++i)
            if (e.brep.coedges[i].edge == e.index) coedges.push_back((int)i);
        return list_of("CoEdgeList", "CoEdge", coedges, e.owner);
    });
}

// ---- Vertex ----
LIBG_CLASS(Vertex)

LIBG_EXPORT void* Vertex_point_geometry(void* h) {
    return guard([&] { Element v = element_of(h, "Vertex"); return new_point(v.brep.vertices[v.index]); });
}
LIBG_EXPORT void* Vertex_parent(void* h) { return guard([&] { return lend(element_of(h, "Vertex").owner); }); }
LIBG_EXPORT void* Vertex_adjacent_edges(void* h) {
    return guard([&] {
        Element v = element_of(h, "Vertex");
        std::vector<int> edges;
        for (size_t i = 0; i < v.brep.edges.size(); ++i)
            if (v.brep.edges[i].v0 == v.index || v.brep.edges[i].v1 == v.index) edges.push_back((int)i);
        return list_of("EdgeList", "Edge", edges, v.owner);
    });
}
LIBG_EXPORT void* Vertex_adjacent_faces(void* h) {
    return guard([&] {
        Element v = element_of(h, "Vertex");
        std::vector<int> faces;
        for (size_t i = 0; i < v.brep.faces.size(); ++i)
            for (int k : v.brep.faces[i].vertices)
                if (k == v.index) faces.push_back((int)i);
        return list_of("FaceList", "Face", faces, v.owner);
    });
}
