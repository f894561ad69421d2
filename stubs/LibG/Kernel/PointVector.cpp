// Plain stand-in of the native geometry kernel (libLibG.so), area: points and vectors. A Point record holds x, y, z
// (a position), a Vector record x, y, z (a direction: a translation leaves it as it is). Angles are in degrees.
#include "LibG.h"

using namespace libg;

static KindDef point_kind("Point", "Geometry", "p"), vector_kind("Vector", "GraphicItem", "d");

// ---- Point ----
LIBG_CLASS(Point)
LIBG_CAST(Point)

LIBG_EXPORT void* Point_by_coordinates__SWIG_0(double x, double y, double z) { return new_point({x, y, z}); }
LIBG_EXPORT void* Point_by_coordinates__SWIG_1(double x, double y) { return new_point({x, y, 0}); }
LIBG_EXPORT double Point_x(void* p) { return guard([&] { return point_of(p).x; }); }
LIBG_EXPORT double Point_y(void* p) { return guard([&] { return point_of(p).y; }); }
LIBG_EXPORT double Point_z(void* p) { return guard([&] { return point_of(p).z; }); }
LIBG_EXPORT void* Point_add(void* p, void* v) { return guard([&] { return new_point(point_of(p) + vector_of(v)); }); }
LIBG_EXPORT void* Point_subtract(void* p, void* v) { return guard([&] { return new_point(point_of(p) - vector_of(v)); }); }

// ---- Vector ----
LIBG_CLASS(Vector)
LIBG_CAST(Vector)

LIBG_EXPORT void* Vector_by_coordinates__SWIG_0(double x, double y, double z) { return new_vector({x, y, z}); }
// From the start to the end.
LIBG_EXPORT void* Vector_by_two_points(void* start, void* end) {
    return guard([&] { return new_vector(point_of(end) - point_of(start)); });
}
LIBG_EXPORT double Vector_x(void* v) { return guard([&] { return vector_of(v).x; }); }
LIBG_EXPORT double Vector_y(void* v) { return guard([&] { return vector_of(v).y; }); }
LIBG_EXPORT double Vector_z(void* v) { return guard([&] { return vector_of(v).z; }); }
LIBG_EXPORT double Vector_length(void* v) { return guard([&] { return vector_of(v).length(); }); }
LIBG_EXPORT void* Vector_cross(void* a, void* b) { return guard([&] { return new_vector(vector_of(a).cross(vector_of(b))); }); }
LIBG_EXPORT double Vector_dot(void* a, void* b) { return guard([&] { return vector_of(a).dot(vector_of(b)); }); }
LIBG_EXPORT void* Vector_normalized(void* v) { return guard([&] { return new_vector(unit(vector_of(v))); }); }
LIBG_EXPORT void Vector_normalize(void* v) { guard([&] { Obj& o = obj(v, "Vector"); o.put(0, unit(o.at(0))); }); }
LIBG_EXPORT void* Vector_reverse(void* v) { return guard([&] { return new_vector(-vector_of(v)); }); }
LIBG_EXPORT void* Vector_scale__SWIG_0(void* v, double f) { return guard([&] { return new_vector(vector_of(v) * f); }); }
LIBG_EXPORT void* Vector_multiply__SWIG_1(void* v, double f) { return Vector_scale__SWIG_0(v, f); }
LIBG_EXPORT void* Vector_scale__SWIG_1(void* v, double x, double y, double z) {
    return guard([&] { Vec3 a = vector_of(v); return new_vector({a.x * x, a.y * y, a.z * z}); });
}

// The angle between the two, 0 to 180.
LIBG_EXPORT double Vector_angle_with_vector(void* a, void* b) {
    return guard([&] {
        double c = unit(vector_of(a)).dot(unit(vector_of(b)));
        return deg(std::acos(std::fmax(-1.0, std::fmin(1.0, c))));
    });
}

// The angle from this vector to the other, counter-clockwise about the reference axis, 0 to 360.
LIBG_EXPORT double Vector_angle_about_axis(void* a, void* b, void* axis) {
    return guard([&] {
        Vec3 n = unit(vector_of(axis)), u = vector_of(a), w = vector_of(b);
        u = u - n * u.dot(n);
        w = w - n * w.dot(n);
        double angle = deg(std::atan2(n.dot(u.cross(w)), u.dot(w)));
        return angle < -kTol ? angle + 360 : std::fmax(angle, 0.0);
    });
}

LIBG_EXPORT int Vector_is_almost_equal_to(void* a, void* b) {
    return guard([&] { return (vector_of(a) - vector_of(b)).length() < kTol ? 1 : 0; });
}

LIBG_EXPORT void* Vector_rotate__SWIG_0(void* v, void* axis, double degrees) {
    return guard([&] { return new_vector(rotate(vector_of(v), vector_of(axis), rad(degrees))); });
}

// Along the same line, either way.
LIBG_EXPORT int Vector_is_parallel(void* a, void* b) {
    return guard([&] { return unit(vector_of(a)).cross(unit(vector_of(b))).length() < kTol ? 1 : 0; });
}

// About the plane's normal.
LIBG_EXPORT void* Vector_rotate__SWIG_1(void* v, void* plane, double degrees) {
    return guard([&] { return new_vector(rotate(vector_of(v), obj(plane, "Plane").at(3), rad(degrees))); });
}

// A point is drawn as one point vertex.
static struct PointVertex {
    PointVertex() {
        define_tessellator("Point", [](const Obj& p, Graphics& g) { g.points.insert(g.points.end(), p.v.begin(), p.v.end()); });
    }
} point_vertex;
