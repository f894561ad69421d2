// Plain stand-in of the native geometry kernel (libLibG.so), area: NURBS curves and surfaces. Their records are of
// the kernel's type names NurbsCurve and NurbsSurface (a BSplineCurve and a BSplineSurface). The control points are
// Point parts (u-major for a surface, point (i, j) at i * count_v + j); the numbers hold a curve's degree, knots and
// weights, and a surface's two degrees, two counts, u knots, v knots and weights. Without knots given they are clamped
// and uniform over [0, 1]. Points come from de Boor's algorithm on the weighted points; a parameter from 0 to 1 spans
// the knots' domain; tangents, normals and lengths are numeric; a surface's triangles join points of a grid on it.
// Never periodic.
#include "Curves.h"

namespace libg {

static KindDef bspline_curve_kind("BSplineCurve", "Curve"), nurbs_curve_kind("NurbsCurve", "BSplineCurve"),
    bspline_surface_kind("BSplineSurface", "Surface"), nurbs_surface_kind("NurbsSurface", "BSplineSurface");

static std::vector<double> clamped_knots(int count, int degree) {
    std::vector<double> knots;
    for (int i = 0; i <= count + degree; ++i) knots.push_back(std::fmin(1.0, std::fmax(0.0, double(i - degree) / (count - degree))));
    return knots;
}

static void check(const std::string& what, int count, int degree, size_t knots) {
    if (degree < 1) fail(Exc::Application, "the degree of a " + what + " must be at least 1");
    if (count < degree + 1)
        fail(Exc::Application, "a " + what + " of degree " + std::to_string(degree) + " needs at least " + std::to_string(degree + 1) +
                                   " control points, not " + std::to_string(count));
    if (knots != size_t(count + degree + 1)) fail(Exc::Application, "a " + what + " needs control points + degree + 1 knots");
}

// A weighted point: its position times its weight, and the weight.
struct Weighted { Vec3 p; double w; };

// de Boor's algorithm at t in [0, 1] of the knots' domain.
static Weighted de_boor(const std::vector<Weighted>& points, const std::vector<double>& knots, int degree, double t) {
    int n = (int)points.size(), p = degree, k = p;
    double u = knots[p] + clamp01(t) * (knots[n] - knots[p]);
    while (k < n - 1 && u >= knots[k + 1]) ++k;
    std::vector<Weighted> d(points.begin() + k - p, points.begin() + k + 1);
    for (int r = 1; r <= p; ++r)
        for (int j = p; j >= r; --j) {
            double span = knots[j + 1 + k - r] - knots[j + k - p], a = span > 0 ? (u - knots[j + k - p]) / span : 0;
            d[j] = {d[j - 1].p * (1 - a) + d[j].p * a, d[j - 1].w * (1 - a) + d[j].w * a};
        }
    return d[p];
}

// The width of the knots' domain: the kernel's parameter range starts at 0.
static double domain(const std::vector<double>& knots, int count, int degree) { return knots[count] - knots[degree]; }

static Vec3 position(Weighted h) { return h.p * (1 / h.w); }

// The control points with their weights, which close the record's numbers.
static std::vector<Weighted> weighted(const Obj& o) {
    std::vector<Weighted> points;
    for (size_t i = 0; i < o.parts.size(); ++i) {
        double w = o.v[o.v.size() - o.parts.size() + i];
        points.push_back({o.parts[i]->at(0) * w, w});
    }
    return points;
}

static std::vector<Ref> control_points(void* list) {
    std::vector<Ref> points;
    for (auto& r : items_of(list, "PointList")) points.push_back(clone(obj(&r, "Point")));
    return points;
}

static std::vector<double>& numbers(void* list) { return obj(list, "DoubleList").v; }

// ---- curves: degree, knots (count + degree + 1), weights (count) ----
static Ref make_nurbs_curve(std::vector<Ref> points, int degree, std::vector<double> weights, std::vector<double> knots) {
    int n = (int)points.size();
    if (knots.empty()) knots = clamped_knots(n, degree);
    if (weights.empty()) weights.assign(n, 1.0);
    check("B-spline curve", n, degree, knots.size());
    if (weights.size() != size_t(n)) fail(Exc::Application, "a B-spline curve needs one weight per control point");
    Ref c = object_list("NurbsCurve", std::move(points));
    c->v.push_back(degree);
    c->v.insert(c->v.end(), knots.begin(), knots.end());
    c->v.insert(c->v.end(), weights.begin(), weights.end());
    return c;
}

static int degree_of(const Obj& c) { return (int)c.v[0]; }
static std::vector<double> knots_of(const Obj& c) { return {c.v.begin() + 1, c.v.begin() + 1 + c.parts.size() + degree_of(c) + 1}; }
static std::vector<double> weights_of(const Obj& c) { return {c.v.end() - c.parts.size(), c.v.end()}; }
static Vec3 curve_at(const Obj& c, double t) { return position(de_boor(weighted(c), knots_of(c), degree_of(c), t)); }

static struct NurbsCurve {
    NurbsCurve() {
        CurveOps ops;
        ops.at = curve_at;
        ops.tangent = [](const Obj& c, double t) { return unit((curve_at(c, t + 1e-5) - curve_at(c, t - 1e-5)) * 1e5); };
        ops.length = [](const Obj& c) {
            double l = 0;
            for (int i = 0; i < 1024; ++i) l += (curve_at(c, (i + 1) / 1024.0) - curve_at(c, i / 1024.0)).length();
            return l;
        };
        ops.reversed = [](const Obj& c) {
            std::vector<double> k = knots_of(c), w = weights_of(c), reversed_knots;
            for (auto it = k.rbegin(); it != k.rend(); ++it) reversed_knots.push_back(k.front() + k.back() - *it);
            std::vector<Ref> points;
            for (auto it = c.parts.rbegin(); it != c.parts.rend(); ++it) points.push_back(clone(**it));
            return make_nurbs_curve(points, degree_of(c), {w.rbegin(), w.rend()}, reversed_knots);
        };
        ops.range_high = [](const Obj& c) { return domain(knots_of(c), (int)c.parts.size(), degree_of(c)); };
        ops.pieces = [](const Obj& c, double) { return 8 * (int)c.parts.size(); };
        define_curve("NurbsCurve", ops);
    }
} nurbs_curve;

// ---- surfaces: degree u, degree v, count u, count v, u knots, v knots, weights (count u * count v) ----
struct Net { int degree_u, degree_v, count_u, count_v; std::vector<double> knots_u, knots_v, weights; };

static Net net_of(const Obj& s) {
    Net n{(int)s.v[0], (int)s.v[1], (int)s.v[2], (int)s.v[3]};
    auto at = s.v.begin() + 4, v_at = at + n.count_u + n.degree_u + 1, w_at = v_at + n.count_v + n.degree_v + 1;
    n.knots_u.assign(at, v_at);
    n.knots_v.assign(v_at, w_at);
    n.weights.assign(w_at, s.v.end());
    return n;
}

static Ref make_nurbs_surface(std::vector<Ref> points, Net n) {
    if (n.knots_u.empty()) n.knots_u = clamped_knots(n.count_u, n.degree_u);
    if (n.knots_v.empty()) n.knots_v = clamped_knots(n.count_v, n.degree_v);
    if (n.weights.empty()) n.weights.assign(points.size(), 1.0);
    check("B-spline surface in u", n.count_u, n.degree_u, n.knots_u.size());
    check("B-spline surface in v", n.count_v, n.degree_v, n.knots_v.size());
    if (points.size() != size_t(n.count_u * n.count_v) || n.weights.size() != points.size())
        fail(Exc::Application, "a B-spline surface needs count u * count v control points and one weight each");
    Ref s = object_list("NurbsSurface", std::move(points));
    s->v = {double(n.degree_u), double(n.degree_v), double(n.count_u), double(n.count_v)};
    for (auto* part : {&n.knots_u, &n.knots_v, &n.weights}) s->v.insert(s->v.end(), part->begin(), part->end());
    return s;
}

// Each row of constant u at v, then those points at u.
static Vec3 surface_at(const Obj& s, double u, double v) {
    Net n = net_of(s);
    std::vector<Weighted> all = weighted(s), rows;
    for (int i = 0; i < n.count_u; ++i)
        rows.push_back(de_boor({all.begin() + i * n.count_v, all.begin() + (i + 1) * n.count_v}, n.knots_v, n.degree_v, v));
    return position(de_boor(rows, n.knots_u, n.degree_u, u));
}

// The unit normal, from central differences (one-sided at the domain's edges).
static Vec3 surface_normal(const Obj& s, double u, double v) {
    auto along = [&](double du, double dv) { return (surface_at(s, u + du, v + dv) - surface_at(s, u - du, v - dv)) * 1e5; };
    return unit(along(1e-5, 0).cross(along(0, 1e-5)));
}

// Two triangles a cell of a grid on the surface, counter-clockwise about its normal: 8 pieces a control point each
// way, as a NURBS curve's strip, at most max grid lines.
static struct NurbsSurfaceTriangles {
    NurbsSurfaceTriangles() {
        define_tessellator("BSplineSurface", [](const Obj& s, Graphics& g) {
            Net n = net_of(s);
            auto pieces = [&](int count) { return g.max_grid_lines > 0 ? std::min(8 * count, g.max_grid_lines) : 8 * count; };
            int nu = pieces(n.count_u), nv = pieces(n.count_v);
            std::vector<Vec3> points, normals; // each grid point once, row by row in u
            for (int i = 0; i <= nu; ++i)
                for (int j = 0; j <= nv; ++j) {
                    points.push_back(surface_at(s, double(i) / nu, double(j) / nv));
                    normals.push_back(surface_normal(s, double(i) / nu, double(j) / nv));
                }
            const int cell[6][2] = {{0, 0}, {1, 0}, {1, 1}, {0, 0}, {1, 1}, {0, 1}};
            for (int i = 0; i < nu; ++i)
                for (int j = 0; j < nv; ++j)
                    for (auto& c : cell) {
                        Vec3 p = points[(i + c[0]) * (nv + 1) + j + c[1]], q = normals[(i + c[0]) * (nv + 1) + j + c[1]];
                        g.triangles.insert(g.triangles.end(), {p.x, p.y, p.z});
                        g.normals.insert(g.normals.end(), {q.x, q.y, q.z});
                    }
        });
    }
} nurbs_surface_triangles;

static Obj& nurbs_surface_of(void* h) { return obj(h, "BSplineSurface"); }

} // namespace libg

using namespace libg;

// ---- BSplineCurve ----
LIBG_CLASS(BSplineCurve)
LIBG_CAST(BSplineCurve)

LIBG_EXPORT void* BSplineCurve_by_control_points__SWIG_1(void* points, int degree) {
    return guard([&] { return lend(make_nurbs_curve(control_points(points), degree, {}, {})); });
}
LIBG_EXPORT void* BSplineCurve_by_control_points_weights_knots(void* points, void* weights, void* knots, int degree) {
    return guard([&] { return lend(make_nurbs_curve(control_points(points), degree, numbers(weights), numbers(knots))); });
}

static Obj& nurbs_curve_of(void* h) { return obj(h, "BSplineCurve"); }
LIBG_EXPORT int BSplineCurve_degree(void* h) { return guard([&] { return degree_of(nurbs_curve_of(h)); }); }
LIBG_EXPORT int BSplineCurve_is_periodic(void* h) { return guard([&] { nurbs_curve_of(h); return 0; }); }
LIBG_EXPORT int BSplineCurve_is_rational(void* h) {
    return guard([&] {
        auto w = weights_of(nurbs_curve_of(h));
        for (double x : w) if (std::fabs(x - w[0]) > kTol) return 1;
        return 0;
    });
}
LIBG_EXPORT void* BSplineCurve_control_points(void* h) {
    return guard([&] {
        std::vector<Ref> points;
        for (auto& p : nurbs_curve_of(h).parts) points.push_back(clone(*p));
        return lend(object_list("PointPtrList", points));
    });
}
LIBG_EXPORT void* BSplineCurve_knots(void* h) { return guard([&] { return lend(make("DoubleList", knots_of(nurbs_curve_of(h)))); }); }
LIBG_EXPORT void* BSplineCurve_weights(void* h) { return guard([&] { return lend(make("DoubleList", weights_of(nurbs_curve_of(h)))); }); }

// ---- BSplineSurface ----
LIBG_CLASS(BSplineSurface)
LIBG_CAST(BSplineSurface)

LIBG_EXPORT void* BSplineSurface_by_control_points__SWIG_0(void* points, int count_u, int count_v, int degree_u, int degree_v) {
    return guard([&] { return lend(make_nurbs_surface(control_points(points), {degree_u, degree_v, count_u, count_v})); });
}
// The counts follow from the knots and the degrees.
LIBG_EXPORT void* BSplineSurface_by_control_points_weights_knots__SWIG_0(void* points, void* weights, void* knots_u, void* knots_v,
                                                                          int degree_u, int degree_v) {
    return guard([&] {
        auto &ku = numbers(knots_u), &kv = numbers(knots_v);
        Net n{degree_u, degree_v, (int)ku.size() - degree_u - 1, (int)kv.size() - degree_v - 1, ku, kv, numbers(weights)};
        return lend(make_nurbs_surface(control_points(points), n));
    });
}

#define LIBG_NET_NUMBER(Name, expr) \
    LIBG_EXPORT int BSplineSurface_##Name(void* h) { return guard([&] { Net n = net_of(nurbs_surface_of(h)); return expr; }); }
LIBG_NET_NUMBER(degree_u, n.degree_u)
LIBG_NET_NUMBER(degree_v, n.degree_v)
LIBG_NET_NUMBER(num_control_points_u, n.count_u)
LIBG_NET_NUMBER(num_control_points_v, n.count_v)
#define LIBG_NET_LIST(Name, member) \
    LIBG_EXPORT void* BSplineSurface_##Name(void* h) { return guard([&] { return lend(make("DoubleList", net_of(nurbs_surface_of(h)).member)); }); }
LIBG_NET_LIST(u_knots, knots_u)
LIBG_NET_LIST(v_knots, knots_v)
LIBG_NET_LIST(weights_list, weights)
LIBG_EXPORT int BSplineSurface_is_periodic_in_u(void* h) { return guard([&] { nurbs_surface_of(h); return 0; }); }
LIBG_EXPORT int BSplineSurface_is_periodic_in_v(void* h) { return guard([&] { nurbs_surface_of(h); return 0; }); }
// Rational when its weights differ.
LIBG_EXPORT int BSplineSurface_is_rational(void* h) {
    return guard([&] {
        auto w = net_of(nurbs_surface_of(h)).weights;
        for (double x : w) if (std::fabs(x - w[0]) > kTol) return 1;
        return 0;
    });
}

LIBG_EXPORT void* BSplineSurface_control_points_list(void* h) {
    return guard([&] {
        std::vector<Ref> points;
        for (auto& p : nurbs_surface_of(h).parts) points.push_back(clone(*p));
        return lend(object_list("PointPtrList", points));
    });
}

LIBG_EXPORT void* BSplineSurface_point_at_parameter(void* h, double u, double v) {
    return guard([&] { return new_point(surface_at(nurbs_surface_of(h), u, v)); });
}
// Of the surfaces, only a NURBS surface answers its normal and parameter ranges.
LIBG_EXPORT void* Surface_normal_at_parameter(void* h, double u, double v) {
    return guard([&] { return new_vector(surface_normal(nurbs_surface_of(h), u, v)); });
}
LIBG_EXPORT double Surface_asm_u_range_low(void* h) { return guard([&] { nurbs_surface_of(h); return 0.0; }); }
LIBG_EXPORT double Surface_asm_v_range_low(void* h) { return guard([&] { nurbs_surface_of(h); return 0.0; }); }
LIBG_EXPORT double Surface_asm_u_range_high(void* h) {
    return guard([&] { Net n = net_of(nurbs_surface_of(h)); return domain(n.knots_u, n.count_u, n.degree_u); });
}
LIBG_EXPORT double Surface_asm_v_range_high(void* h) {
    return guard([&] { Net n = net_of(nurbs_surface_of(h)); return domain(n.knots_v, n.count_v, n.degree_v); });
}
