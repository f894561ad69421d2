// Plain stand-in of the native geometry kernel (libLibG.so), area: polygons and rectangles. Both are closed
// poly-curves of lines (the PolyCurve record: its segments as parts) under their own kind. A rectangle's corners run
// (+x,-y), (+x,+y), (-x,+y), (-x,-y) in its own axes, so its width (along x) is its second segment and its height (along
// y) its first. A polygon's normal is the direction of the area it bounds (Newell's), turning right-handed.
#include "Topology.h"

namespace libg {

static KindDef polygon_kind("Polygon", "PolyCurve"), rectangle_kind("Rectangle", "Polygon");

Ref make_polygon(const std::string& kind, const std::vector<Vec3>& corners) {
    if (corners.size() < 3) fail(Exc::Application, "a polygon needs at least three corners");
    std::vector<Ref> lines;
    for (size_t i = 0; i < corners.size(); ++i) {
        Vec3 a = corners[i], b = corners[(i + 1) % corners.size()];
        if ((b - a).length() < kTol) fail(Exc::Application, "two neighbouring corners of a polygon coincide");
        lines.push_back(make("Line", {a.x, a.y, a.z, b.x, b.y, b.z}));
    }
    return object_list(kind, lines);
}

// The poly-curve's evaluation (curve_ops finds a kind's own entry only), looked up when first used.
static const CurveOps& polycurve_ops() {
    static const Obj probe("PolyCurve");
    return curve_ops(probe);
}

static struct PolygonCurve {
    PolygonCurve() {
        CurveOps ops;
        ops.at = [](const Obj& c, double t) { return polycurve_ops().at(c, t); };
        ops.tangent = [](const Obj& c, double t) { return polycurve_ops().tangent(c, t); };
        ops.length = [](const Obj& c) { return polycurve_ops().length(c); };
        ops.reversed = [](const Obj& c) { Ref r = polycurve_ops().reversed(c); r->kind = "Polygon"; return r; };
        ops.range_high = [](const Obj& c) { return polycurve_ops().range_high(c); };
        ops.pieces = [](const Obj& c, double tol) { return polycurve_ops().pieces(c, tol); };
        define_curve("Polygon", ops);
        define_curve("Rectangle", ops);
        // One closed strip through the corners.
        define_tessellator("Polygon", [](const Obj& c, Graphics& g) {
            std::vector<Vec3> p = corners_of(c);
            p.push_back(p.front());
            for (Vec3 q : p) g.strips.insert(g.strips.end(), {q.x, q.y, q.z});
            g.strip_counts.push_back(p.size());
        });
    }
} polygon_curve;

static Vec3 newell(const std::vector<Vec3>& p) {
    Vec3 sum;
    for (size_t i = 0; i < p.size(); ++i) sum = sum + p[i].cross(p[(i + 1) % p.size()]) * 0.5;
    return sum;
}

static Vec3 mean(const std::vector<Vec3>& p) {
    Vec3 sum;
    for (Vec3 q : p) sum = sum + q;
    return sum * (1.0 / p.size());
}

// The largest distance of a corner from the plane through their mean, normal to the polygon; 0 when they are collinear.
static double deviation(const std::vector<Vec3>& p) {
    Vec3 a = newell(p), c = mean(p);
    if (a.length() < kTol * kTol) return 0;
    double d = 0;
    for (Vec3 q : p) d = std::fmax(d, std::fabs((q - c).dot(unit(a))));
    return d;
}

static Ref make_rectangle(Vec3 o, Vec3 x, Vec3 y, double w, double h) {
    if (w < kTol || h < kTol) fail(Exc::Application, "the width and length of a rectangle must be positive");
    x = unit(x);
    y = unit(y - x * y.dot(x));
    Vec3 dx = x * (w / 2), dy = y * (h / 2);
    return make_polygon("Rectangle", {o + dx - dy, o + dx + dy, o - dx + dy, o - dx - dy});
}

static std::vector<Vec3> polygon_corners(void* h) { return corners_of(obj(h, "Polygon")); }

static double segment_length(void* h, size_t i) {
    const Obj& s = *obj(h, "Rectangle").parts.at(i);
    return curve_ops(s).length(s);
}

} // namespace libg

using namespace libg;

// ---- Polygon ----
LIBG_CLASS(Polygon)

// Closed from the last point to the first (a last point repeating the first is dropped).
LIBG_EXPORT void* Polygon_by_points(void* points) {
    return guard([&] {
        std::vector<Vec3> p;
        for (auto& r : items_of(points, "PointList")) p.push_back(obj(&r, "Point").at(0));
        if (p.size() > 1 && (p.back() - p.front()).length() < kTol) p.pop_back();
        return lend(make_polygon("Polygon", p));
    });
}

LIBG_EXPORT void* Polygon_corners(void* h) {
    return guard([&] {
        std::vector<Ref> points;
        for (Vec3 p : polygon_corners(h)) points.push_back(make("Point", {p.x, p.y, p.z}));
        return lend(object_list("PointPtrList", points));
    });
}
LIBG_EXPORT void* Polygon_center(void* h) { return guard([&] { return new_point(mean(polygon_corners(h))); }); }
LIBG_EXPORT double Polygon_plane_deviation(void* h) { return guard([&] { return deviation(polygon_corners(h)); }); }
LIBG_EXPORT void* Polygon_normal(void* h) { return guard([&] { return new_vector(unit(newell(polygon_corners(h)))); }); }

// Even-odd test of the point projected onto the polygon's plane.
LIBG_EXPORT int Polygon_containment_test(void* h, void* point) {
    return guard([&] {
        std::vector<Vec3> p = polygon_corners(h);
        Vec3 n = unit(newell(p)), x = default_x_axis(n), y = n.cross(x), q = point_of(point);
        bool inside = false;
        for (size_t i = 0, j = p.size() - 1; i < p.size(); j = i++) {
            double xi = p[i].dot(x), yi = p[i].dot(y), xj = p[j].dot(x), yj = p[j].dot(y), qx = q.dot(x), qy = q.dot(y);
            if ((yi > qy) != (yj > qy) && qx < (xj - xi) * (qy - yi) / (yj - yi) + xi) inside = !inside;
        }
        return inside ? 1 : 0;
    });
}

// The plane of a planar poly-curve: through its start point, x along its first segment, normal by its turn.
LIBG_EXPORT void* PolyCurve_base_plane(void* h) {
    return guard([&] {
        Obj& pc = obj(h, "PolyCurve");
        std::vector<Vec3> p = corners_of(pc);
        const Obj& last = *pc.parts.back();
        if ((curve_ops(last).at(last, 1) - p.front()).length() > kTol) p.push_back(curve_ops(last).at(last, 1));
        Vec3 a = newell(p);
        if (a.length() < kTol * kTol) fail(Exc::Application, "the curve is straight: it lies in no one plane");
        if (deviation(p) > 1e-4) fail(Exc::Application, "the curve is not planar");
        return lend(make_plane(p.front(), a, p[1] - p[0]));
    });
}

// ---- Rectangle ----
LIBG_CLASS(Rectangle)

LIBG_EXPORT void* Rectangle_by_width_length__SWIG_0(double w, double h) {
    return guard([&] { return lend(make_rectangle({}, {1, 0, 0}, {0, 1, 0}, w, h)); });
}
LIBG_EXPORT void* Rectangle_by_width_length__SWIG_1(void* cs, double w, double h) {
    return guard([&] { Affine m = affine_of(obj(cs, "CoordinateSystem")); return lend(make_rectangle(m.t, m.c0, m.c1, w, h)); });
}
LIBG_EXPORT double Rectangle_width(void* h) { return guard([&] { return segment_length(h, 1); }); }
LIBG_EXPORT double Rectangle_height(void* h) { return guard([&] { return segment_length(h, 0); }); }
