// Plain stand-in of the native geometry kernel (libLibG.so), area: surfaces and poly-surfaces. A Surface record is a
// planar patch, the side of a cone or cylinder, or a sphere (see Topology.h); a PolySurface record holds its surfaces
// as parts. Areas are exact; a patch's triangles come from ear clipping its boundary, curved sides from rings.
#include "Topology.h"

namespace libg {

static KindDef surface_kind("Surface", "Topology", "n"), polysurface_kind("PolySurface", "Surface");

Ref make_surface(Shape shape, std::vector<Ref> parts) {
    Ref s = make("Surface", {double(shape)});
    s->parts = std::move(parts);
    return s;
}

Ref make_circle(Vec3 center, Vec3 normal, Vec3 x_axis, double radius) {
    Vec3 n = unit(normal), x = unit(x_axis - n * x_axis.dot(n));
    return make("Circle", {center.x, center.y, center.z, n.x, n.y, n.z, x.x, x.y, x.z, radius, 2 * kPi});
}

// A line adds a x b / 2; an arc or circle about c, of radius r and sweep t, adds (c x (end - start) + r^2 t n) / 2.
Vec3 area_vector(const Obj& c) {
    if (is_a(c.kind, "PolyCurve")) {
        Vec3 sum;
        for (auto& s : c.parts) sum = sum + area_vector(*s);
        return sum;
    }
    const CurveOps& ops = curve_ops(c);
    Vec3 a = ops.at(c, 0), b = ops.at(c, 1);
    if (c.kind == "Arc" || c.kind == "Circle")
        return (c.at(0).cross(b - a) + c.at(3) * (c.v[9] * c.v[9] * c.v[10])) * 0.5;
    if (c.kind == "Line") return a.cross(b) * 0.5;
    Vec3 sum;
    for (int i = 0; i < 256; ++i) sum = sum + ops.at(c, i / 256.0).cross(ops.at(c, (i + 1) / 256.0)) * 0.5;
    return sum;
}

static Shape shape_of(const Obj& s) { return static_cast<Shape>((int)s.v.at(0)); }
static const Obj& part(const Obj& s, size_t i) { return *s.parts.at(i); }

double surface_area(const Obj& s) {
    if (s.kind == "PolySurface") {
        double sum = 0;
        for (auto& p : s.parts) sum += surface_area(*p);
        return sum;
    }
    switch (shape_of(s)) {
    case Planar: return area_vector(part(s, 0)).length();
    case ConeSide: {
        const Obj &a = part(s, 0), &b = part(s, 1);
        double h = (b.at(0) - a.at(0)).length(), r0 = a.v[9], r1 = b.v[9];
        return kPi * (r0 + r1) * std::sqrt(h * h + (r1 - r0) * (r1 - r0));
    }
    case SphereSide: return 4 * kPi * part(s, 0).v[9] * part(s, 0).v[9];
    }
    return 0;
}

std::vector<Ref> perimeter_curves(const Obj& s) {
    std::vector<Ref> curves;
    if (s.kind == "PolySurface") fail(Exc::InvalidOperation, "a poly-surface's perimeter is its surfaces' unshared edges");
    if (shape_of(s) == Planar) {
        const Obj& boundary = part(s, 0);
        if (is_a(boundary.kind, "PolyCurve")) for (auto& seg : boundary.parts) curves.push_back(clone(*seg));
        else curves.push_back(clone(boundary));
    } else if (shape_of(s) == ConeSide) {
        for (auto& circle : s.parts)
            if (circle->v[9] > kTol) curves.push_back(clone(*circle));
    }
    return curves;
}

std::vector<Vec3> corners_of(const Obj& pc) {
    std::vector<Vec3> corners;
    for (auto& s : pc.parts) corners.push_back(curve_ops(*s).at(*s, 0));
    return corners;
}

// ---- triangles ----
static void triangle(Graphics& g, Vec3 a, Vec3 b, Vec3 c, Vec3 na, Vec3 nb, Vec3 nc) {
    if ((b - a).cross(c - a).length() < kTol * kTol) return; // collapsed at an apex or a pole
    for (Vec3 p : {a, b, c}) g.triangles.insert(g.triangles.end(), {p.x, p.y, p.z});
    for (Vec3 n : {na, nb, nc}) g.normals.insert(g.normals.end(), {n.x, n.y, n.z});
}

static int ring_pieces(const Obj& circle, const Graphics& g) {
    return std::max(3, curve_ops(circle).pieces(circle, g.tolerance));
}

// Ear clipping of the boundary, turning counter-clockwise about the patch's normal.
static void patch_triangles(const Obj& s, Graphics& g) {
    const Obj& boundary = part(s, 0);
    Vec3 n = unit(area_vector(boundary));
    std::vector<Vec3> p;
    std::vector<const Obj*> runs;
    if (is_a(boundary.kind, "PolyCurve")) for (auto& seg : boundary.parts) runs.push_back(seg.get());
    else runs.push_back(&boundary);
    for (const Obj* c : runs) {
        int m = curve_ops(*c).pieces(*c, g.tolerance);
        for (int i = 0; i < m; ++i) p.push_back(curve_ops(*c).at(*c, double(i) / m));
    }
    auto cross2 = [&](Vec3 a, Vec3 b, Vec3 c) { return (b - a).cross(c - a).dot(n); };
    std::vector<size_t> left;
    for (size_t i = 0; i < p.size(); ++i) left.push_back(i);
    while (left.size() > 3) {
        bool cut = false;
        for (size_t i = 0; i < left.size() && !cut; ++i) {
            size_t a = left[(i + left.size() - 1) % left.size()], b = left[i], c = left[(i + 1) % left.size()];
            if (cross2(p[a], p[b], p[c]) <= kTol * kTol) continue;
            bool inside = false;
            for (size_t k : left)
                if (k != a && k != b && k != c && cross2(p[a], p[b], p[k]) >= 0 && cross2(p[b], p[c], p[k]) >= 0 &&
                    cross2(p[c], p[a], p[k]) >= 0) inside = true;
            if (inside) continue;
            triangle(g, p[a], p[b], p[c], n, n, n);
            left.erase(left.begin() + i);
            cut = true;
        }
        if (!cut) break;
    }
    if (left.size() == 3) triangle(g, p[left[0]], p[left[1]], p[left[2]], n, n, n);
}

void tessellate_surface(const Obj& s, Graphics& g) {
    if (shape_of(s) == Planar) return patch_triangles(s, g);
    const Obj& c0 = part(s, 0);
    Vec3 center = c0.at(0), a = c0.at(3), x = c0.at(6), y = a.cross(x);
    if (shape_of(s) == ConeSide) {
        const Obj& c1 = part(s, 1);
        Vec3 axis = c1.at(0) - center;
        double h = axis.length(), r0 = c0.v[9], r1 = c1.v[9];
        a = unit(axis);
        y = a.cross(x);
        int m = ring_pieces(r0 > r1 ? c0 : c1, g);
        for (int k = 0; k < m; ++k) {
            double t0 = 2 * kPi * k / m, t1 = 2 * kPi * (k + 1) / m;
            Vec3 e0 = x * std::cos(t0) + y * std::sin(t0), e1 = x * std::cos(t1) + y * std::sin(t1);
            Vec3 n0 = unit(e0 * h - a * (r1 - r0)), n1 = unit(e1 * h - a * (r1 - r0));
            Vec3 p00 = center + e0 * r0, p01 = center + e1 * r0, p10 = c1.at(0) + e0 * r1, p11 = c1.at(0) + e1 * r1;
            triangle(g, p00, p01, p11, n0, n1, n1);
            triangle(g, p00, p11, p10, n0, n1, n0);
        }
        return;
    }
    double r = c0.v[9];
    int m = std::max(8, ring_pieces(c0, g)), rows = m / 2;
    auto dir = [&](int i, int j) {
        double t = 2 * kPi * i / m, phi = -kPi / 2 + kPi * j / rows;
        return (x * std::cos(t) + y * std::sin(t)) * std::cos(phi) + a * std::sin(phi);
    };
    for (int j = 0; j < rows; ++j)
        for (int i = 0; i < m; ++i) {
            Vec3 d00 = dir(i, j), d10 = dir(i + 1, j), d11 = dir(i + 1, j + 1), d01 = dir(i, j + 1);
            triangle(g, center + d00 * r, center + d10 * r, center + d11 * r, d00, d10, d11);
            triangle(g, center + d00 * r, center + d11 * r, center + d01 * r, d00, d11, d01);
        }
}

static Obj& surface_of(void* h) { return obj(h, "Surface"); }

static void* curve_list(std::vector<Ref> curves) { return lend(object_list("CurveList", std::move(curves))); }

static struct SurfaceFaces {
    SurfaceFaces() {
        define_faces("Surface", [](const Obj& s) { return std::vector<Ref>{clone(s)}; });
        define_faces("PolySurface", [](const Obj& ps) {
            std::vector<Ref> faces;
            for (auto& s : ps.parts) faces.push_back(clone(*s));
            return faces;
        });
    }
} surface_faces;

} // namespace libg

using namespace libg;

// ---- Surface ----
LIBG_CLASS(Surface)
LIBG_CAST(Surface)

// A planar patch bounded by a closed curve.
LIBG_EXPORT void* Surface_by_patch__SWIG_0(void* closed_curve) {
    return guard([&] {
        Obj& c = curve_of(closed_curve);
        const CurveOps& ops = curve_ops(c);
        if ((ops.at(c, 0) - ops.at(c, 1)).length() > kTol) fail(Exc::Application, "the curve of a patch must be closed");
        Vec3 area = area_vector(c);
        if (area.length() < kTol) fail(Exc::Application, "the curve of a patch bounds no area");
        Vec3 n = unit(area), origin = ops.at(c, 0);
        for (int i = 1; i < 64; ++i)
            if (std::fabs((ops.at(c, i / 64.0) - origin).dot(n)) > 1e-4) fail(Exc::Application, "the curve of a patch must be planar");
        return lend(make_surface(Planar, {clone(c)}));
    });
}

LIBG_EXPORT double Surface_area(void* h) { return guard([&] { return surface_area(surface_of(h)); }); }

LIBG_EXPORT double Surface_perimeter(void* h) {
    return guard([&] {
        double sum = 0;
        for (auto& c : perimeter_curves(surface_of(h))) sum += curve_ops(*c).length(*c);
        return sum;
    });
}

LIBG_EXPORT void* Surface_perimeter_curves(void* h) { return guard([&] { return curve_list(perimeter_curves(surface_of(h))); }); }

// ---- PolySurface ----
LIBG_CLASS(PolySurface)
LIBG_CAST(PolySurface)

// The faces of a solid, as surfaces joined along their shared edges.
LIBG_EXPORT void* PolySurface_by_solid(void* solid) {
    return guard([&] {
        Brep b = brep_of(obj(solid, "Solid"));
        std::vector<Ref> surfaces;
        for (auto& f : b.faces) surfaces.push_back(f.surface);
        return lend(object_list("PolySurface", surfaces));
    });
}

LIBG_EXPORT void* PolySurface_surfaces(void* h) {
    return guard([&] {
        std::vector<Ref> surfaces;
        for (auto& s : obj(h, "PolySurface").parts) surfaces.push_back(clone(*s));
        return lend(object_list("SurfaceList", surfaces));
    });
}

LIBG_EXPORT double PolySurface_area(void* h) { return guard([&] { return surface_area(obj(h, "PolySurface")); }); }
LIBG_EXPORT int PolySurface_surface_count(void* h) { return guard([&] { return (int)obj(h, "PolySurface").parts.size(); }); }
LIBG_EXPORT int PolySurface_edge_count(void* h) { return guard([&] { return (int)brep_of(obj(h, "PolySurface")).edges.size(); }); }
LIBG_EXPORT int PolySurface_vertex_count(void* h) { return guard([&] { return (int)brep_of(obj(h, "PolySurface")).vertices.size(); }); }
