// Plain stand-in of the native geometry kernel (libLibG.so): what the curve area offers other areas. Every curve
// kind defines its evaluation with define_curve; the generic Curve entry points (length, points and tangents at a
// parameter, reverse, render buffers, bounding box) work on any of them. A curve's parameter runs from 0 to 1 in
// proportion to its length (an ellipse's in proportion to its angle, a NURBS curve's over its knots, Nurbs.cpp).
#pragma once
#include "LibG.h"

namespace libg {

inline double clamp01(double t) { return std::fmin(1.0, std::fmax(0.0, t)); }

struct CurveOps {
    std::function<Vec3(const Obj&, double t)> at;      // the point at parameter t
    std::function<Vec3(const Obj&, double t)> tangent; // the unit tangent at t
    std::function<double(const Obj&)> length;
    std::function<Ref(const Obj&)> reversed;           // a new curve running the other way
    std::function<double(const Obj&)> range_high;      // the kernel's own parameter range [range_low, range_high]
    std::function<double(const Obj&)> range_low;       // 0 when not set
    std::function<int(const Obj&, double tolerance)> pieces; // straight pieces its render strip needs
};
void define_curve(const std::string& kind, CurveOps ops);
const CurveOps& curve_ops(const Obj& curve); // fails when the record is no curve
Obj& curve_of(void* h);

// Arcs and circles (Arcs.cpp): center, unit normal, unit x axis (towards the start), radius, sweep in radians.
Ref make_arc(const std::string& kind, Vec3 center, Vec3 normal, Vec3 x_axis, double radius, double sweep);
// The chords over a sweep (radians) of a circle of this radius whose sagitta stays within the tolerance (0.01 of the
// radius when none is given).
int chord_pieces(double radius, double sweep, double tolerance);

} // namespace libg
