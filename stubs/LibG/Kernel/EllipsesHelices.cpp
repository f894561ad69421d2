// Plain stand-in of the native geometry kernel (libLibG.so), area: ellipses, elliptical arcs and helices.
// An Ellipse or EllipseArc record holds the center, the unit normal, the unit major axis (the plane's x axis, at the x
// radius), the major and minor radii, and the start and sweep angles in radians (0 and 2 pi for an ellipse), measured
// counter-clockwise about the normal from the major axis; its kernel parameter range is [start, start + sweep] and its
// angles in and out are in degrees. A Helix record holds its axis point, unit axis direction, start point, pitch (the
// rise of one turn) and number of turns; it turns counter-clockwise about its axis, rising along it.
#include "Curves.h"

namespace libg {

static KindDef ellipse_kind("Ellipse", "Curve", "paullnn"), ellipse_arc_kind("EllipseArc", "Curve", "paullnn"),
    helix_kind("Helix", "Curve", "pupln");

static Ref make_ellipse(const std::string& kind, const Obj& p, double x_radius, double y_radius, double start, double sweep) {
    if (x_radius < kTol || y_radius < kTol) fail(Exc::Application, "the radii of an " + kind + " must be positive");
    return make(kind, {p.v[0], p.v[1], p.v[2], p.v[3], p.v[4], p.v[5], p.v[6], p.v[7], p.v[8], x_radius, y_radius, start, sweep});
}

static Vec3 minor_of(const Obj& e) { return e.at(3).cross(e.at(6)) * e.v[10]; }

// The point at an angle, and its derivative by the angle.
static Vec3 ellipse_at(const Obj& e, double angle) { return e.at(0) + e.at(6) * (e.v[9] * std::cos(angle)) + minor_of(e) * std::sin(angle); }
static Vec3 ellipse_speed(const Obj& e, double angle) { return e.at(6) * (-e.v[9] * std::sin(angle)) + minor_of(e) * std::cos(angle); }

// The helix's foot of the start on its axis, its x axis (towards the start), radius, rise per radian and whole angle.
struct HelixFrame { Vec3 foot, x, y, axis; double radius, rise, angle; };
static HelixFrame helix_frame(const Obj& h) {
    Vec3 axis = h.at(3), s = h.at(6) - h.at(0), foot = h.at(0) + axis * s.dot(axis), r = h.at(6) - foot;
    return {foot, unit(r), axis.cross(unit(r)), axis, r.length(), h.v[9] / (2 * kPi), 2 * kPi * h.v[10]};
}

static struct EllipseHelixCurves {
    EllipseHelixCurves() {
        CurveOps ops;
        ops.at = [](const Obj& e, double t) { return ellipse_at(e, e.v[11] + t * e.v[12]); };
        ops.tangent = [](const Obj& e, double t) { return unit(ellipse_speed(e, e.v[11] + t * e.v[12])); };
        // Simpson's rule over the sweep.
        ops.length = [](const Obj& e) {
            const int n = 512;
            double h = e.v[12] / n, sum = 0;
            for (int i = 0; i <= n; ++i) sum += (i == 0 || i == n ? 1 : i % 2 ? 4 : 2) * ellipse_speed(e, e.v[11] + i * h).length();
            return sum * h / 3;
        };
        ops.range_low = [](const Obj& e) { return e.v[11]; };
        ops.range_high = [](const Obj& e) { return e.v[11] + e.v[12]; };
        // As many chords as a circle of the major radius needs.
        ops.pieces = [](const Obj& e, double tol) { return chord_pieces(std::fmax(e.v[9], e.v[10]), e.v[12], tol); };
        define_curve("Ellipse", ops);
        define_curve("EllipseArc", ops);
        // Its frame: the center, the major axis as x, the normal as z.
        define_frame("Ellipse", origin_normal_x_frame);
        define_frame("EllipseArc", origin_normal_x_frame);

        CurveOps helix;
        helix.at = [](const Obj& h, double t) {
            HelixFrame f = helix_frame(h);
            double a = t * f.angle;
            return f.foot + (f.x * std::cos(a) + f.y * std::sin(a)) * f.radius + f.axis * (f.rise * a);
        };
        helix.tangent = [](const Obj& h, double t) {
            HelixFrame f = helix_frame(h);
            double a = t * f.angle;
            return unit((f.y * std::cos(a) - f.x * std::sin(a)) * f.radius + f.axis * f.rise);
        };
        helix.length = [](const Obj& h) { HelixFrame f = helix_frame(h); return f.angle * std::hypot(f.radius, f.rise); };
        helix.range_high = [](const Obj& h) { return helix_frame(h).angle; };
        // As many chords as its turns seen along the axis need.
        helix.pieces = [](const Obj& h, double tol) { HelixFrame f = helix_frame(h); return chord_pieces(f.radius, f.angle, tol); };
        define_curve("Helix", helix);
    }
} ellipse_helix_curves;

} // namespace libg

using namespace libg;

// ---- Ellipse and EllipseArc ----
LIBG_CLASS(Ellipse)
LIBG_CAST(Ellipse)
LIBG_CLASS(EllipseArc)
LIBG_CAST(EllipseArc)

LIBG_EXPORT void* Ellipse_by_plane_radii(void* plane, double x_radius, double y_radius) {
    return guard([&] { return lend(make_ellipse("Ellipse", obj(plane, "Plane"), x_radius, y_radius, 0, 2 * kPi)); });
}
// In the frame's XY plane, centred on its origin, the x radius along its x axis.
LIBG_EXPORT void* Ellipse_by_coordinate_system_radii(void* cs, double x_radius, double y_radius) {
    return guard([&] {
        Affine m = affine_of(obj(cs, "CoordinateSystem"));
        return lend(make_ellipse("Ellipse", *make_plane(m.t, m.c0.cross(m.c1), m.c0), x_radius, y_radius, 0, 2 * kPi));
    });
}
LIBG_EXPORT void* EllipseArc_by_plane_radii_angles(void* plane, double x_radius, double y_radius, double start, double sweep) {
    return guard([&] { return lend(make_ellipse("EllipseArc", obj(plane, "Plane"), x_radius, y_radius, rad(start), rad(sweep))); });
}

#define LIBG_ELLIPSE_COMMON(Cls)                                                                                   \
    LIBG_EXPORT void* Cls##_center_point(void* h) { return guard([&] { return new_point(obj(h, #Cls).at(0)); }); } \
    LIBG_EXPORT void* Cls##_major_axis(void* h) {                                                                  \
        return guard([&] { Obj& e = obj(h, #Cls); return new_vector(e.at(6) * e.v[9]); }); }                      \
    LIBG_EXPORT void* Cls##_minor_axis(void* h) { return guard([&] { return new_vector(minor_of(obj(h, #Cls))); }); }

LIBG_ELLIPSE_COMMON(Ellipse)
LIBG_ELLIPSE_COMMON(EllipseArc)
LIBG_EXPORT double EllipseArc_start_angle(void* h) { return guard([&] { return deg(obj(h, "EllipseArc").v[11]); }); }
LIBG_EXPORT double EllipseArc_sweep_angle(void* h) { return guard([&] { return deg(obj(h, "EllipseArc").v[12]); }); }
LIBG_EXPORT void* EllipseArc_base_plane(void* h) {
    return guard([&] { Obj& e = obj(h, "EllipseArc"); return lend(make_plane(e.at(0), e.at(3), e.at(6))); });
}

// The normal of a planar curve, asked of the generic curve by the ellipses' JSON.
LIBG_EXPORT void* Curve_normal(void* h) {
    return guard([&] {
        Obj& c = curve_of(h);
        if (c.kind != "Ellipse" && c.kind != "EllipseArc") fail(Exc::InvalidOperation, "the kernel stand-in gives no normal of a " + c.kind);
        return new_vector(c.at(3));
    });
}

// ---- Helix ----
LIBG_CLASS(Helix)
LIBG_CAST(Helix)

LIBG_EXPORT void* Helix_by_axis(void* axis_point, void* axis_direction, void* start, double pitch, double turns) {
    return guard([&] {
        Vec3 p = point_of(axis_point), a = unit(vector_of(axis_direction)), s = point_of(start);
        if ((s - p - a * (s - p).dot(a)).length() < kTol) fail(Exc::Application, "the start point of a helix lies on its axis: its radius is zero");
        return lend(make("Helix", {p.x, p.y, p.z, a.x, a.y, a.z, s.x, s.y, s.z, pitch, turns}));
    });
}
LIBG_EXPORT void* Helix_axis_point(void* h) { return guard([&] { return new_point(obj(h, "Helix").at(0)); }); }
LIBG_EXPORT void* Helix_axis_direction(void* h) { return guard([&] { return new_vector(obj(h, "Helix").at(3)); }); }
// Its axis direction: the normal of the plane it turns in, counter-clockwise.
LIBG_EXPORT void* Helix_normal(void* h) { return guard([&] { return new_vector(obj(h, "Helix").at(3)); }); }
LIBG_EXPORT double Helix_pitch(void* h) { return guard([&] { return obj(h, "Helix").v[9]; }); }
LIBG_EXPORT double Helix_radius(void* h) { return guard([&] { return helix_frame(obj(h, "Helix")).radius; }); }
// The whole angle it turns through, in degrees.
LIBG_EXPORT double Helix_angle(void* h) { return guard([&] { return deg(helix_frame(obj(h, "Helix")).angle); }); }
