// Plain stand-in of the native geometry kernel (libLibG.so), area: curves. The entry points every curve answers, and
// lines (a Line record holds its start and end) and poly-curves (a PolyCurve record holds its segments, joined end to
// start, as parts). See Curves.h.
#include "Curves.h"

namespace libg {

static std::map<std::string, CurveOps>& curves() {
    static std::map<std::string, CurveOps> table;
    return table;
}

void define_curve(const std::string& kind, CurveOps ops) { curves()[kind] = std::move(ops); }

const CurveOps& curve_ops(const Obj& curve) {
    auto it = curves().find(curve.kind);
    if (it == curves().end()) fail(Exc::InvalidCast, "a " + curve.kind + " is not a curve");
    return it->second;
}

Obj& curve_of(void* h) { return obj(h, "Curve"); }

static KindDef curve_kind("Curve", "Geometry"), line_kind("Line", "Curve", "pp"), polycurve_kind("PolyCurve", "Curve");

// ---- Line ----
static Ref make_line(Vec3 start, Vec3 end) {
    if ((end - start).length() < kTol) fail(Exc::Application, "the start and end points of a line coincide");
    return make("Line", {start.x, start.y, start.z, end.x, end.y, end.z});
}

static struct LineCurve {
    LineCurve() {
        CurveOps ops;
        ops.at = [](const Obj& l, double t) { return l.at(0) + (l.at(3) - l.at(0)) * t; };
        ops.tangent = [](const Obj& l, double) { return unit(l.at(3) - l.at(0)); };
        ops.length = [](const Obj& l) { return (l.at(3) - l.at(0)).length(); };
        ops.reversed = [](const Obj& l) { return make_line(l.at(3), l.at(0)); };
        ops.range_high = ops.length;
        ops.pieces = [](const Obj&, double) { return 1; };
        define_curve("Line", ops);
    }
} line_curve;

// ---- PolyCurve: its parameter is spread over its segments by their lengths ----
static const Obj& segment_at(const Obj& pc, double t, double& local) {
    double total = curve_ops(pc).length(pc), s = clamp01(t) * total;
    for (size_t i = 0; i < pc.parts.size(); ++i) {
        const Obj& seg = *pc.parts[i];
        double l = curve_ops(seg).length(seg);
        if (s <= l + kTol || i + 1 == pc.parts.size()) {
            local = clamp01(s / l);
            return seg;
        }
        s -= l;
    }
    fail(Exc::Application, "the poly-curve has no segments");
}

static Vec3 start_of(const Obj& c) { return curve_ops(c).at(c, 0); }
static Vec3 end_of(const Obj& c) { return curve_ops(c).at(c, 1); }

static struct PolyCurveCurve {
    PolyCurveCurve() {
        CurveOps ops;
        ops.at = [](const Obj& pc, double t) { double u; const Obj& s = segment_at(pc, t, u); return curve_ops(s).at(s, u); };
        ops.tangent = [](const Obj& pc, double t) { double u; const Obj& s = segment_at(pc, t, u); return curve_ops(s).tangent(s, u); };
        ops.length = [](const Obj& pc) {
            double l = 0;
            for (auto& s : pc.parts) l += curve_ops(*s).length(*s);
            return l;
        };
        ops.reversed = [](const Obj& pc) {
            std::vector<Ref> segments;
            for (auto it = pc.parts.rbegin(); it != pc.parts.rend(); ++it) segments.push_back(curve_ops(**it).reversed(**it));
            return object_list("PolyCurve", segments);
        };
        ops.range_high = ops.length;
        ops.pieces = [](const Obj& pc, double tol) {
            int n = 0;
            for (auto& s : pc.parts) n += curve_ops(*s).pieces(*s, tol);
            return n;
        };
        define_curve("PolyCurve", ops);
    }
} polycurve_curve;

// A curve's render buffer: one strip through its pieces (a poly-curve's segments each keep their corners).
static struct CurveStrip {
    CurveStrip() {
        define_tessellator("Curve", [](const Obj& c, Graphics& g) {
            std::vector<std::pair<const Obj*, int>> runs;
            if (c.kind == "PolyCurve") for (auto& s : c.parts) runs.push_back({s.get(), curve_ops(*s).pieces(*s, g.tolerance)});
            else runs.push_back({&c, curve_ops(c).pieces(c, g.tolerance)});
            int count = 0;
            for (size_t r = 0; r < runs.size(); ++r) {
                const Obj& s = *runs[r].first;
                int n = runs[r].second;
                for (int i = r == 0 ? 0 : 1; i <= n; ++i) {
                    Vec3 p = curve_ops(s).at(s, double(i) / n);
                    g.strips.insert(g.strips.end(), {p.x, p.y, p.z});
                    ++count;
                }
            }
            g.strip_counts.push_back(count);
        });
    }
} curve_strip;

// ---- closed and planar tests, the normal of a planar curve ----
static bool closed(const Obj& c) { return (end_of(c) - start_of(c)).length() < kTol; }

// Points along a curve: 32 pieces through each segment of a poly-curve, or through the curve.
static std::vector<Vec3> samples(const Obj& c) {
    std::vector<Vec3> p;
    auto run = [&](const Obj& s) { for (int i = 0; i <= 32; ++i) p.push_back(curve_ops(s).at(s, i / 32.0)); };
    if (is_a(c.kind, "PolyCurve")) for (auto& s : c.parts) run(*s);
    else run(c);
    return p;
}

// The unit normal of the plane the curve lies in, turning with it (right-handed), zero for a straight curve; false when
// it lies in no one plane.
static bool plane_normal(const Obj& c, Vec3& n) {
    std::vector<Vec3> p = samples(c);
    Vec3 far, across, turn;
    for (Vec3 q : p) if ((q - p[0]).length() > far.length()) far = q - p[0];
    for (size_t i = 0; i < p.size(); ++i) {
        if (far.cross(p[i] - p[0]).length() > across.length()) across = far.cross(p[i] - p[0]);
        turn = turn + p[i].cross(p[(i + 1) % p.size()]);
    }
    n = across.length() < kTol * far.length() ? Vec3{} : unit(across.dot(turn) < 0 ? -across : across);
    for (Vec3 q : p) if (std::fabs((q - p[0]).dot(n)) > kTol) return false;
    return true;
}

static bool planar(const Obj& c) { Vec3 n; return plane_normal(c, n); }

static void* normal_of(void* h) {
    Vec3 n;
    if (!plane_normal(curve_of(h), n)) fail(Exc::Application, "the curve is not planar");
    if (n.length() < kTol) fail(Exc::Application, "the curve is straight: it lies in no one plane");
    return new_vector(n);
}

} // namespace libg

using namespace libg;

// ---- every curve ----
LIBG_CLASS(Curve)

#define LIBG_CURVE_POINT(Name, expr) \
    LIBG_EXPORT void* Name(void* h) { return guard([&] { Obj& c = curve_of(h); return new_point(expr); }); }
LIBG_CURVE_POINT(Curve_start_point, curve_ops(c).at(c, 0))
LIBG_CURVE_POINT(Curve_end_point, curve_ops(c).at(c, 1))
LIBG_CURVE_POINT(PolyCurve_start_point, curve_ops(c).at(c, 0))
LIBG_CURVE_POINT(PolyCurve_end_point, curve_ops(c).at(c, 1))

static double length_of(void* h) { Obj& c = curve_of(h); return curve_ops(c).length(c); }
LIBG_EXPORT double Curve_length(void* h) { return guard([&] { return length_of(h); }); }
LIBG_EXPORT double PolyCurve_length(void* h) { return guard([&] { return length_of(h); }); }

LIBG_EXPORT double Curve_asm_range_low(void* h) {
    return guard([&] { Obj& c = curve_of(h); return curve_ops(c).range_low ? curve_ops(c).range_low(c) : 0.0; });
}
LIBG_EXPORT double Curve_asm_range_high(void* h) { return guard([&] { Obj& c = curve_of(h); return curve_ops(c).range_high(c); }); }

static void* point_at(void* h, double t) { Obj& c = curve_of(h); return new_point(curve_ops(c).at(c, clamp01(t))); }
static void* tangent_at(void* h, double t) { Obj& c = curve_of(h); return new_vector(curve_ops(c).tangent(c, clamp01(t))); }
LIBG_EXPORT void* Curve_point_at_parameter(void* h, double t) { return guard([&] { return point_at(h, t); }); }
LIBG_EXPORT void* PolyCurve_point_at_parameter(void* h, double t) { return guard([&] { return point_at(h, t); }); }
LIBG_EXPORT void* Curve_tangent_at_parameter(void* h, double t) { return guard([&] { return tangent_at(h, t); }); }
LIBG_EXPORT void* PolyCurve_tangent_at_parameter(void* h, double t) { return guard([&] { return tangent_at(h, t); }); }

// Closed: its ends meet. Planar: it lies in one plane (a straight one does too).
#define LIBG_CURVE_TEST(Name, expr) \
    LIBG_EXPORT int Name(void* h) { return guard([&] { Obj& c = curve_of(h); return (expr) ? 1 : 0; }); }
LIBG_CURVE_TEST(Curve_is_closed, closed(c))
LIBG_CURVE_TEST(Arc_is_closed, closed(c))
LIBG_CURVE_TEST(BSplineCurve_is_closed, closed(c))
LIBG_CURVE_TEST(PolyCurve_is_closed, closed(c))
LIBG_CURVE_TEST(Helix_is_closed, closed(c))
LIBG_CURVE_TEST(Curve_is_planar, planar(c))
LIBG_CURVE_TEST(PolyCurve_is_planar, planar(c))
LIBG_CURVE_TEST(Helix_is_planar, planar(c))

// The normal of the plane a poly-curve lies in; fails when it is straight or lies in no one plane.
LIBG_EXPORT void* PolyCurve_normal(void* h) { return guard([&] { return normal_of(h); }); }

// Static: a new curve running the other way; the curve given stays as it is.
LIBG_EXPORT void* Curve_reverse(void* h) { return guard([&] { Obj& c = curve_of(h); return lend(curve_ops(c).reversed(c)); }); }

// ---- Line ----
LIBG_CLASS(Line)
LIBG_CAST(Line)

LIBG_EXPORT void* Line_by_start_point_end_point(void* start, void* end) {
    return guard([&] { return lend(make_line(point_of(start), point_of(end))); });
}
LIBG_EXPORT void* Line_by_start_point_direction_length(void* start, void* direction, double length) {
    return guard([&] { Vec3 s = point_of(start); return lend(make_line(s, s + unit(vector_of(direction)) * length)); });
}
LIBG_EXPORT void* Line_direction(void* h) { return guard([&] { Obj& l = obj(h, "Line"); return new_vector(l.at(3) - l.at(0)); }); }

// ---- PolyCurve ----
LIBG_CLASS(PolyCurve)
LIBG_CAST(PolyCurve)

static void* by_points(void* points, bool connect_first_to_last) {
    std::vector<Vec3> p;
    for (auto& r : items_of(points, "PointList")) p.push_back(obj(&r, "Point").at(0));
    if (p.size() < 2) fail(Exc::Application, "a poly-curve needs at least two points");
    if (connect_first_to_last) p.push_back(p.front());
    std::vector<Ref> lines;
    for (size_t i = 1; i < p.size(); ++i) lines.push_back(make_line(p[i - 1], p[i]));
    return lend(object_list("PolyCurve", lines));
}
LIBG_EXPORT void* PolyCurve_by_points__SWIG_1(void* points) { return guard([&] { return by_points(points, false); }); }

// Copies of the curves, in the order given, each starting within the tolerance of where the one before ends.
LIBG_EXPORT void* PolyCurve_by_joined_curves__SWIG_2(void* curves, double tolerance) {
    return guard([&] {
        std::vector<Ref> segments;
        for (auto& r : items_of(curves, "CurveList")) {
            Obj& c = obj(&r, "Curve");
            if (!segments.empty() && (start_of(c) - end_of(*segments.back())).length() > tolerance)
                fail(Exc::Application, "the curves do not join end to start");
            segments.push_back(clone(c));
        }
        if (segments.empty()) fail(Exc::Application, "a poly-curve needs at least one curve");
        return lend(object_list("PolyCurve", segments));
    });
}

LIBG_EXPORT unsigned PolyCurve_number_of_curves(void* h) { return guard([&] { return (unsigned)obj(h, "PolyCurve").parts.size(); }); }

// Copies of the segments, in a list the record keeps and lends (the wrapper does not own it).
LIBG_EXPORT void* PolyCurve_curves(void* h) {
    return guard([&]() -> void* {
        Obj& pc = obj(h, "PolyCurve");
        Ref& list = lent(pc, "curves", "CurveList");
        list->parts.clear();
        for (auto& s : pc.parts) list->parts.push_back(clone(*s));
        return &list;
    });
}

// A copy of one segment, counted from the end when end_or_start is set, else from the start.
LIBG_EXPORT void* PolyCurve_curve_at_index(void* h, int index, int end_or_start) {
    return guard([&] {
        auto& s = obj(h, "PolyCurve").parts;
        if (index < 0 || static_cast<size_t>(index) >= s.size()) fail(Exc::ArgumentOutOfRange, "index", "index");
        return lend(clone(*s[end_or_start ? s.size() - 1 - index : index]));
    });
}

// The segments' start points and the last end point.
LIBG_EXPORT void* PolyCurve_points(void* h) {
    return guard([&] {
        Obj& pc = obj(h, "PolyCurve");
        std::vector<Ref> points;
        for (auto& s : pc.parts) { Vec3 p = start_of(*s); points.push_back(make("Point", {p.x, p.y, p.z})); }
        if (!pc.parts.empty()) { Vec3 p = end_of(*pc.parts.back()); points.push_back(make("Point", {p.x, p.y, p.z})); }
        return lend(object_list("PointPtrList", points));
    });
}
