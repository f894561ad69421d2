// Plain stand-in of the native geometry kernel (libLibG.so), area: arcs and circles. Both records hold the center, the
// unit normal, the unit x axis (towards the start point), the radius and the sweep in radians (2 pi for a circle);
// the curve runs counter-clockwise about the normal. The kernel's parameter range is the angle [0, sweep]; its
// angles in and out are in degrees.
#include "Curves.h"

namespace libg {

static KindDef arc_kind("Arc", "Curve", "pauln"), circle_kind("Circle", "Curve", "pauln");

Ref make_arc(const std::string& kind, Vec3 center, Vec3 normal, Vec3 x_axis, double radius, double sweep) {
    if (radius < kTol) fail(Exc::Application, "the radius of a " + kind + " must be positive");
    Vec3 n = unit(normal);
    Vec3 x = x_axis - n * x_axis.dot(n);
    if (x.length() < kTol) fail(Exc::Application, "the start direction of a " + kind + " lies along its normal");
    x = unit(x);
    return make(kind, {center.x, center.y, center.z, n.x, n.y, n.z, x.x, x.y, x.z, radius, sweep});
}

int chord_pieces(double r, double sweep, double tol) {
    double e = tol > 0 ? std::fmin(tol, r) : r * 0.01;
    double step = 2 * std::acos(1 - e / r);
    return std::max(1, std::min(1024, (int)std::ceil(sweep / step)));
}

static Vec3 at_angle(const Obj& a, double angle) {
    Vec3 n = a.at(3), x = a.at(6);
    return a.at(0) + (x * std::cos(angle) + n.cross(x) * std::sin(angle)) * a.v[9];
}

static struct ArcCurve {
    ArcCurve() {
        CurveOps ops;
        ops.at = [](const Obj& a, double t) { return at_angle(a, t * a.v[10]); };
        ops.tangent = [](const Obj& a, double t) {
            Vec3 n = a.at(3), x = a.at(6);
            double th = t * a.v[10];
            return unit(n.cross(x) * std::cos(th) - x * std::sin(th));
        };
        ops.length = [](const Obj& a) { return a.v[9] * a.v[10]; };
        ops.reversed = [](const Obj& a) {
            Vec3 x = rotate(a.at(6), a.at(3), a.v[10]);
            return make_arc(a.kind, a.at(0), -a.at(3), x, a.v[9], a.v[10]);
        };
        ops.range_high = [](const Obj& a) { return a.v[10]; };
        ops.pieces = [](const Obj& a, double tol) { return chord_pieces(a.v[9], a.v[10], tol); };
        define_curve("Arc", ops);
        define_curve("Circle", ops);
        // The extremes along each world axis that fall within the sweep, and the ends.
        ExtentFn extent = [](const Obj& a, Vec3& lo, Vec3& hi) {
            std::vector<Vec3> points{at_angle(a, 0), at_angle(a, a.v[10])};
            Vec3 x = a.at(6), y = a.at(3).cross(x);
            for (int k = 0; k < 3; ++k) {
                for (double extreme : {std::atan2(y[k], x[k]), std::atan2(y[k], x[k]) + kPi}) {
                    double angle = std::fmod(extreme + 4 * kPi, 2 * kPi);
                    if (angle <= a.v[10] + kTol) points.push_back(at_angle(a, angle));
                }
            }
            for (Vec3 p : points) {
                lo = {std::fmin(lo.x, p.x), std::fmin(lo.y, p.y), std::fmin(lo.z, p.z)};
                hi = {std::fmax(hi.x, p.x), std::fmax(hi.y, p.y), std::fmax(hi.z, p.z)};
            }
        };
        define_extent("Arc", extent);
        define_extent("Circle", extent);
        define_frame("Arc", origin_normal_x_frame);
        define_frame("Circle", origin_normal_x_frame);
    }
} arc_curve;

// The counter-clockwise angle about n from direction a to direction b, in [0, 2 pi).
static double ccw_angle(Vec3 a, Vec3 b, Vec3 n) {
    double angle = std::atan2(n.dot(a.cross(b)), a.dot(b));
    return angle < 0 ? angle + 2 * kPi : angle;
}

} // namespace libg

using namespace libg;

// ---- Arc ----
LIBG_CLASS(Arc)
LIBG_CAST(Arc)

// Through three points, from the first through the second to the third.
LIBG_EXPORT void* Arc_by_three_points(void* start, void* help, void* end) {
    return guard([&] {
        Vec3 a = point_of(start), b = point_of(help), c = point_of(end);
        Vec3 ab = b - a, ac = c - a, n = ab.cross(ac);
        if (n.length() < kTol * std::fmax(1.0, ab.length() * ac.length()))
            fail(Exc::Application, "the three points are collinear: no arc passes through them");
        // The circumcenter of the triangle.
        Vec3 center = a + (n.cross(ab) * ac.dot(ac) + ac.cross(n) * ab.dot(ab)) * (1 / (2 * n.dot(n)));
        Vec3 x = a - center;
        return lend(make_arc("Arc", center, n, x, x.length(), ccw_angle(x, c - center, unit(n))));
    });
}

// The sweep is in degrees; a negative one runs clockwise about the normal.
LIBG_EXPORT void* Arc_by_center_point_start_point_sweep_angle(void* center, void* start, double sweep, void* normal) {
    return guard([&] {
        Vec3 c = point_of(center), n = vector_of(normal), x = point_of(start) - c;
        if (sweep < 0) { n = -n; sweep = -sweep; }
        if (sweep < kTol || sweep > 360 + kTol) fail(Exc::Application, "the sweep angle of an arc must be above 0 and at most 360 degrees");
        return lend(make_arc("Arc", c, n, x, (x - unit(n) * x.dot(unit(n))).length(), rad(sweep)));
    });
}

#define LIBG_ARC_COMMON(Cls)                                                                                   \
    LIBG_EXPORT void* Cls##_center_point(void* h) { return guard([&] { return new_point(obj(h, #Cls).at(0)); }); } \
    LIBG_EXPORT void* Cls##_normal(void* h) { return guard([&] { return new_vector(obj(h, #Cls).at(3)); }); } \
    LIBG_EXPORT double Cls##_radius(void* h) { return guard([&] { return obj(h, #Cls).v[9]; }); }           \
    LIBG_EXPORT void* Cls##_major_axis(void* h) {                                                              \
        return guard([&] { Obj& a = obj(h, #Cls); return new_vector(a.at(6) * a.v[9]); }); }

LIBG_ARC_COMMON(Arc)
LIBG_EXPORT void* Arc_start_point(void* h) { return guard([&] { Obj& a = obj(h, "Arc"); return new_point(curve_ops(a).at(a, 0)); }); }
LIBG_EXPORT void* Arc_end_point(void* h) { return guard([&] { Obj& a = obj(h, "Arc"); return new_point(curve_ops(a).at(a, 1)); }); }
LIBG_EXPORT double Arc_sweep_angle(void* h) { return guard([&] { return deg(obj(h, "Arc").v[10]); }); }
// Measured from the x axis a plane with the arc's normal has by default.
LIBG_EXPORT double Arc_start_angle(void* h) {
    return guard([&] { Obj& a = obj(h, "Arc"); return deg(ccw_angle(default_x_axis(a.at(3)), a.at(6), a.at(3))); });
}

// ---- Circle ----
LIBG_CLASS(Circle)
LIBG_CAST(Circle)
LIBG_ARC_COMMON(Circle)
LIBG_EXPORT int Circle_is_closed(void* h) { return guard([&] { obj(h, "Circle"); return 1; }); }
LIBG_EXPORT void* Circle_start_point(void* h) { return guard([&] { Obj& a = obj(h, "Circle"); return new_point(curve_ops(a).at(a, 0)); }); }
LIBG_EXPORT void* Circle_end_point(void* h) { return guard([&] { Obj& a = obj(h, "Circle"); return new_point(curve_ops(a).at(a, 1)); }); }

LIBG_EXPORT void* Circle_by_center_point_radius(void* center, double radius) {
    return guard([&] { return lend(make_arc("Circle", point_of(center), {0, 0, 1}, {1, 0, 0}, radius, 2 * kPi)); });
}
LIBG_EXPORT void* Circle_by_plane_radius(void* plane, double radius) {
    return guard([&] { Obj& p = obj(plane, "Plane"); return lend(make_arc("Circle", p.at(0), p.at(3), p.at(6), radius, 2 * kPi)); });
}
