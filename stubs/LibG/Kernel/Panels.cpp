// Plain stand-in of the native geometry kernel (libLibG.so), area: panel surfaces. A PanelSurface record holds its
// panels as polygons (parts); its vertices are their corners, shared where they meet, numbered in the order they first
// appear (its B-rep, sewn like a poly-surface's). The diamond pattern divides a four-sided patch into u by v cells
// (bilinear between its corners): each inner cell edge and the centers of its two cells make a diamond of four
// vertices, each edge on the border and the center of its cell a triangle of three. Panels run row by row, the edges
// along u of a row before the edges along v above it.
#include "Topology.h"

namespace libg {

static KindDef panel_kind("PanelSurface", "GraphicItem");

static struct PanelFaces {
    PanelFaces() {
        define_faces("PanelSurface", [](const Obj& ps) {
            std::vector<Ref> faces;
            for (auto& p : ps.parts) faces.push_back(make_surface(Planar, {clone(*p)}));
            return faces;
        });
        // Each panel's outline, one closed strip.
        define_tessellator("PanelSurface", [](const Obj& ps, Graphics& g) {
            for (auto& panel : ps.parts) {
                std::vector<Vec3> p = corners_of(*panel);
                p.push_back(p.front());
                for (Vec3 q : p) g.strips.insert(g.strips.end(), {q.x, q.y, q.z});
                g.strip_counts.push_back(p.size());
            }
        });
    }
} panel_faces;

static Ref diamonds(const Obj& surface, int u, int v) {
    const Obj* boundary = surface.parts.empty() ? nullptr : surface.parts[0].get();
    if (surface.kind != "Surface" || surface.v.at(0) != Planar || !boundary || !is_a(boundary->kind, "PolyCurve") || boundary->parts.size() != 4)
        fail(Exc::Application, "diamond panels need a planar patch of four sides");
    if (u < 1 || v < 1) fail(Exc::ArgumentOutOfRange, "a panel surface needs at least one division each way", "divisions");
    std::vector<Vec3> c = corners_of(*boundary);
    auto at = [&](double i, double j) {
        double s = i / u, t = j / v;
        return c[0] * ((1 - s) * (1 - t)) + c[1] * (s * (1 - t)) + c[2] * (s * t) + c[3] * ((1 - s) * t);
    };
    std::vector<Ref> panels;
    auto panel = [&](std::vector<Vec3> corners) { panels.push_back(make_polygon("Polygon", corners)); };
    for (int j = 0; j <= v; ++j) {
        for (int i = 0; i < u; ++i) { // the edge from (i, j) to (i + 1, j), between the cells below and above
            Vec3 a = at(i, j), b = at(i + 1, j), below = at(i + 0.5, j - 0.5), above = at(i + 0.5, j + 0.5);
            if (j == 0) panel({a, b, above});
            else if (j == v) panel({a, below, b});
            else panel({a, below, b, above});
        }
        if (j == v) break;
        for (int i = 0; i <= u; ++i) { // the edge from (i, j) to (i, j + 1), between the cells left and right
            Vec3 a = at(i, j), b = at(i, j + 1), left = at(i - 0.5, j + 0.5), right = at(i + 0.5, j + 0.5);
            if (i == 0) panel({a, right, b});
            else if (i == u) panel({a, b, left});
            else panel({a, right, b, left});
        }
    }
    return object_list("PanelSurface", panels);
}

static Obj& panels_of(void* h) { return obj(h, "PanelSurface"); }

static int panel_index(const Obj& ps, int i) {
    if (i < 0 || (size_t)i >= ps.parts.size()) fail(Exc::ArgumentOutOfRange, "no panel has this index", "panel_index");
    return i;
}

static std::vector<int> panel_indices(const Obj& ps, void* list) {
    std::vector<int> indices;
    for (double i : obj(list, "IntList").v) indices.push_back(panel_index(ps, (int)i));
    return indices;
}

static int vertex_index(const Brep& b, unsigned i) {
    if (i >= b.vertices.size()) fail(Exc::ArgumentOutOfRange, "no vertex has this index", "vertex_index");
    return (int)i;
}

// The vertices of the panels asked for, one after the other in one list.
static std::vector<int> flat_vertices(const Brep& b, const std::vector<int>& panels) {
    std::vector<int> flat;
    for (int p : panels) flat.insert(flat.end(), b.faces[p].vertices.begin(), b.faces[p].vertices.end());
    return flat;
}

} // namespace libg

using namespace libg;

LIBG_CLASS(PanelSurface)

LIBG_EXPORT void* PanelSurface_by_diamond_panels(void* surface, unsigned u, unsigned v) {
    return guard([&] { return lend(diamonds(obj(surface, "Surface"), (int)u, (int)v)); });
}

LIBG_EXPORT unsigned PanelSurface_num_vertices(void* h) { return guard([&] { return (unsigned)brep_of(panels_of(h)).vertices.size(); }); }
LIBG_EXPORT unsigned PanelSurface_num_panels(void* h) { return guard([&] { return (unsigned)panels_of(h).parts.size(); }); }

LIBG_EXPORT void* PanelSurface_get_num_panel_vertices(void* h, void* indices) {
    return guard([&] {
        Obj& ps = panels_of(h);
        Ref counts = make("IntList");
        for (int p : panel_indices(ps, indices)) counts->v.push_back((double)ps.parts[p]->parts.size());
        return lend(counts);
    });
}

LIBG_EXPORT void* PanelSurface_get_point(void* h, unsigned i) {
    return guard([&] { Brep b = brep_of(panels_of(h)); return new_point(b.vertices[vertex_index(b, i)]); });
}
LIBG_EXPORT unsigned PanelSurface_get_vertex_index(void* h, unsigned panel, unsigned number) {
    return guard([&] {
        Brep b = brep_of(panels_of(h));
        auto& vertices = b.faces[panel_index(panels_of(h), (int)panel)].vertices;
        if (number >= vertices.size()) fail(Exc::ArgumentOutOfRange, "the panel has fewer vertices", "vertex_number");
        return (unsigned)vertices[number];
    });
}

LIBG_EXPORT void* PanelSurface_get_panel_vertices(void* h, void* indices) {
    return guard([&] {
        Obj& ps = panels_of(h);
        Brep b = brep_of(ps);
        std::vector<Ref> items;
        for (int i : flat_vertices(b, panel_indices(ps, indices))) items.push_back(element("Vertex", i, ref(h, "PanelSurface")));
        return lend(object_list("VertexList", items));
    });
}
LIBG_EXPORT void* PanelSurface_get_panel_points(void* h, void* indices) {
    return guard([&] {
        Obj& ps = panels_of(h);
        Brep b = brep_of(ps);
        std::vector<Ref> items;
        for (int i : flat_vertices(b, panel_indices(ps, indices))) {
            Vec3 p = b.vertices[i];
            items.push_back(make("Point", {p.x, p.y, p.z}));
        }
        return lend(object_list("PointPtrList", items));
    });
}

// A panel whose corners bound no area gives a null item.
LIBG_EXPORT void* PanelSurface_get_panel_polygon(void* h, void* indices) {
    return guard([&] {
        Obj& ps = panels_of(h);
        std::vector<Ref> items;
        for (int p : panel_indices(ps, indices))
            items.push_back(area_vector(*ps.parts[p]).length() < kTol * kTol ? nullptr : clone(*ps.parts[p]));
        return lend(object_list("PolygonList", items));
    });
}
