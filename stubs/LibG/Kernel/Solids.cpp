// Plain stand-in of the native geometry kernel (libLibG.so), area: solids. A Cuboid record holds its center, unit x, y
// and z axes, width (along x), length (along y) and height (along z); a Sphere its center, unit polar axis, unit x axis
// and radius; a Cone (and a Cylinder, a cone of equal radii) the centers of its start and end, the unit x axis of its
// circles and its start and end radii. Volume and centroid are exact; the area is the sum of the faces' areas. Faces
// are named with outward normals: a cuboid's top first, so that its first vertices run (+x,-y), (+x,+y), (-x,+y),
// (-x,-y) on top; a cone's side, then its start cap and its end cap (a cap of radius 0 is an apex, no face).
#include "Topology.h"

namespace libg {

static KindDef solid_kind("Solid", "Topology"), cuboid_kind("Cuboid", "Solid", "puuulll"), sphere_kind("Sphere", "Solid", "puul"),
    cone_kind("Cone", "Solid", "ppull"), cylinder_kind("Cylinder", "Cone", "ppull");

static Ref make_cuboid(Vec3 center, Vec3 x, Vec3 y, double w, double l, double h) {
    if (w < kTol || l < kTol || h < kTol) fail(Exc::Application, "the width, length and height of a cuboid must be positive");
    x = unit(x);
    y = unit(y - x * y.dot(x));
    Vec3 z = x.cross(y);
    return make("Cuboid", {center.x, center.y, center.z, x.x, x.y, x.z, y.x, y.y, y.z, z.x, z.y, z.z, w, l, h});
}

static Ref make_cone(const std::string& kind, Vec3 start, Vec3 end, double r0, double r1) {
    if ((end - start).length() < kTol) fail(Exc::Application, "the start and end points of a " + kind + " coincide");
    if (r0 < 0 || r1 < 0 || r0 + r1 < kTol) fail(Exc::Application, "the radii of a " + kind + " must not be negative, and one must be positive");
    Vec3 x = default_x_axis(end - start);
    return make(kind, {start.x, start.y, start.z, end.x, end.y, end.z, x.x, x.y, x.z, r0, r1});
}

static Ref cone_from_cs(const std::string& kind, Obj& cs, double h, double r0, double r1) {
    Affine m = affine_of(cs);
    if (h < kTol) fail(Exc::Application, "the height of a " + kind + " must be positive");
    Vec3 a = unit(m.c2);
    Ref c = make_cone(kind, m.t, m.t + a * h, r0, r1);
    c->put(6, unit(m.c0 - a * m.c0.dot(a)));
    return c;
}

static Vec3 cone_centroid(const Obj& c) {
    double r0 = c.v[9], r1 = c.v[10], q = r0 * r0 + r0 * r1 + r1 * r1;
    return c.at(0) + (c.at(3) - c.at(0)) * ((r0 * r0 + 2 * r0 * r1 + 3 * r1 * r1) / (4 * q));
}

static double volume(const Obj& s) {
    if (is_a(s.kind, "Cuboid")) return s.v[12] * s.v[13] * s.v[14];
    if (is_a(s.kind, "Sphere")) return 4.0 / 3.0 * kPi * std::pow(s.v[9], 3);
    if (is_a(s.kind, "Cone")) {
        double r0 = s.v[9], r1 = s.v[10];
        return kPi * (s.at(3) - s.at(0)).length() / 3 * (r0 * r0 + r0 * r1 + r1 * r1);
    }
    fail(Exc::InvalidOperation, "the volume of a " + s.kind + " is not known");
}

static Vec3 centroid(const Obj& s) {
    if (is_a(s.kind, "Cuboid") || is_a(s.kind, "Sphere")) return s.at(0);
    if (is_a(s.kind, "Cone")) return cone_centroid(s);
    fail(Exc::InvalidOperation, "the centroid of a " + s.kind + " is not known");
}

static struct SolidFaces {
    SolidFaces() {
        define_faces("Cuboid", [](const Obj& c) {
            Vec3 o = c.at(0), x = c.at(3) * (c.v[12] / 2), y = c.at(6) * (c.v[13] / 2), z = c.at(9) * (c.v[14] / 2);
            auto P = [&](int sx, int sy, int sz) { return o + x * sx + y * sy + z * sz; };
            std::vector<std::vector<Vec3>> faces{
                {P(1, -1, 1), P(1, 1, 1), P(-1, 1, 1), P(-1, -1, 1)},     {P(1, -1, -1), P(-1, -1, -1), P(-1, 1, -1), P(1, 1, -1)},
                {P(1, -1, -1), P(1, 1, -1), P(1, 1, 1), P(1, -1, 1)},     {P(-1, -1, -1), P(-1, -1, 1), P(-1, 1, 1), P(-1, 1, -1)},
                {P(1, 1, -1), P(-1, 1, -1), P(-1, 1, 1), P(1, 1, 1)},     {P(1, -1, -1), P(1, -1, 1), P(-1, -1, 1), P(-1, -1, -1)}};
            std::vector<Ref> surfaces;
            for (auto& corners : faces) surfaces.push_back(make_surface(Planar, {make_polygon("Polygon", corners)}));
            return surfaces;
        });
        define_faces("Sphere", [](const Obj& s) {
            return std::vector<Ref>{make_surface(SphereSide, {make_circle(s.at(0), s.at(3), s.at(6), s.v[9])})};
        });
        define_faces("Cone", [](const Obj& c) {
            Vec3 s = c.at(0), e = c.at(3), x = c.at(6), a = e - s;
            double r0 = c.v[9], r1 = c.v[10];
            std::vector<Ref> surfaces{make_surface(ConeSide, {make_circle(s, a, x, r0), make_circle(e, a, x, r1)})};
            if (r0 > kTol) surfaces.push_back(make_surface(Planar, {make_circle(s, -a, x, r0)}));
            if (r1 > kTol) surfaces.push_back(make_surface(Planar, {make_circle(e, a, x, r1)}));
            return surfaces;
        });
        // The frames the instanced tessellation places a unit cuboid or sphere in.
        define_frame("Cuboid", [](const Obj& c) { Affine m; m.t = c.at(0); m.c0 = c.at(3); m.c1 = c.at(6); m.c2 = c.at(9); return m; });
        define_frame("Sphere", [](const Obj& s) { Affine m; m.t = s.at(0); m.c0 = s.at(6); m.c1 = s.at(3).cross(s.at(6)); m.c2 = s.at(3); return m; });
    }
} solid_faces;

} // namespace libg

using namespace libg;

// ---- Solid ----
LIBG_CLASS(Solid)

LIBG_EXPORT double Solid_area(void* h) {
    return guard([&] {
        double sum = 0;
        for (auto& f : brep_of(obj(h, "Solid")).faces) sum += surface_area(*f.surface);
        return sum;
    });
}
LIBG_EXPORT double Solid_volume(void* h) { return guard([&] { return volume(obj(h, "Solid")); }); }
LIBG_EXPORT void* Solid_centroid(void* h) { return guard([&] { return new_point(centroid(obj(h, "Solid"))); }); }

// ---- Cuboid ----
LIBG_CLASS(Cuboid)
LIBG_CAST(Cuboid)

LIBG_EXPORT void* Cuboid_by_lengths__SWIG_0(double w, double l, double h) {
    return guard([&] { return lend(make_cuboid({}, {1, 0, 0}, {0, 1, 0}, w, l, h)); });
}
// Centered on the frame's origin, along its x and y axes.
LIBG_EXPORT void* Cuboid_by_lengths__SWIG_1(void* cs, double w, double l, double h) {
    return guard([&] { Affine m = affine_of(obj(cs, "CoordinateSystem")); return lend(make_cuboid(m.t, m.c0, m.c1, w, l, h)); });
}
// Centered on the point, along the world axes.
LIBG_EXPORT void* Cuboid_by_lengths__SWIG_2(void* origin, double w, double l, double h) {
    return guard([&] { return lend(make_cuboid(point_of(origin), {1, 0, 0}, {0, 1, 0}, w, l, h)); });
}
LIBG_EXPORT double Cuboid_width(void* h) { return guard([&] { return obj(h, "Cuboid").v[12]; }); }
LIBG_EXPORT double Cuboid_length(void* h) { return guard([&] { return obj(h, "Cuboid").v[13]; }); }
LIBG_EXPORT double Cuboid_height(void* h) { return guard([&] { return obj(h, "Cuboid").v[14]; }); }

// ---- Sphere ----
LIBG_CLASS(Sphere)
LIBG_CAST(Sphere)

LIBG_EXPORT void* Sphere_by_center_point_radius(void* center, double radius) {
    return guard([&] {
        if (radius < kTol) fail(Exc::Application, "the radius of a sphere must be positive");
        Vec3 c = point_of(center);
        return lend(make("Sphere", {c.x, c.y, c.z, 0, 0, 1, 1, 0, 0, radius}));
    });
}
LIBG_EXPORT void* Sphere_center_point(void* h) { return guard([&] { return new_point(obj(h, "Sphere").at(0)); }); }
LIBG_EXPORT double Sphere_radius(void* h) { return guard([&] { return obj(h, "Sphere").v[9]; }); }
// Moved into the frame, its axes taken as directions: their lengths do not scale the sphere.
LIBG_EXPORT void Sphere_transform(void* h, void* transf) {
    guard([&] {
        Affine m = affine_of(*ref(transf, "transf"));
        m.c0 = unit(m.c0);
        m.c1 = unit(m.c1);
        m.c2 = unit(m.c2);
        apply(obj(h, "Sphere"), m);
    });
}

// ---- Cone ----
LIBG_CLASS(Cone)
LIBG_CAST(Cone)

LIBG_EXPORT void* Cone_by_points_radius(void* start, void* end, double r) {
    return guard([&] { return lend(make_cone("Cone", point_of(start), point_of(end), r, 0)); });
}
LIBG_EXPORT void* Cone_by_points_radii(void* start, void* end, double r0, double r1) {
    return guard([&] { return lend(make_cone("Cone", point_of(start), point_of(end), r0, r1)); });
}
// From the frame's origin along its z axis; the circles' x axis is the frame's.
LIBG_EXPORT void* Cone_by_coordinate_system_height_radii(void* cs, double h, double r0, double r1) {
    return guard([&] { return lend(cone_from_cs("Cone", obj(cs, "CoordinateSystem"), h, r0, r1)); });
}
LIBG_EXPORT double Cone_start_radius(void* h) { return guard([&] { return obj(h, "Cone").v[9]; }); }
LIBG_EXPORT double Cone_end_radius(void* h) { return guard([&] { return obj(h, "Cone").v[10]; }); }
LIBG_EXPORT double Cone_radius_ratio(void* h) { return guard([&] { Obj& c = obj(h, "Cone"); return c.v[10] / c.v[9]; }); }
LIBG_EXPORT double Cone_height(void* h) { return guard([&] { Obj& c = obj(h, "Cone"); return (c.at(3) - c.at(0)).length(); }); }
LIBG_EXPORT void* Cone_start_point(void* h) { return guard([&] { return new_point(obj(h, "Cone").at(0)); }); }
LIBG_EXPORT void* Cone_end_point(void* h) { return guard([&] { return new_point(obj(h, "Cone").at(3)); }); }
// The start circle's x axis, as long as its radius.
LIBG_EXPORT void* Cone_start_radius_vector(void* h) { return guard([&] { Obj& c = obj(h, "Cone"); return new_vector(c.at(6) * c.v[9]); }); }
LIBG_EXPORT void* Cone_axis(void* h) { return guard([&] { Obj& c = obj(h, "Cone"); return new_vector(c.at(3) - c.at(0)); }); }

// ---- Cylinder ----
LIBG_CLASS(Cylinder)
LIBG_CAST(Cylinder)

LIBG_EXPORT void* Cylinder_by_radius_height(void* cs, double radius, double height) {
    return guard([&] {
        if (radius < kTol) fail(Exc::Application, "the radius of a cylinder must be positive");
        return lend(cone_from_cs("Cylinder", obj(cs, "CoordinateSystem"), height, radius, radius));
    });
}
LIBG_EXPORT double Cylinder_radius(void* h) { return guard([&] { return obj(h, "Cylinder").v[9]; }); }
