// Plain stand-in of the native geometry kernel (libLibG.so), area: planes and coordinate systems. A Plane record holds
// its origin, unit normal and unit x axis (y = normal x x); a CoordinateSystem record its origin and x, y, z axes
// (their lengths are its scale). A coordinate system is the affine map from world to its axes, which is what
// transforming a geometry by it applies.
#include "LibG.h"

namespace libg {

static KindDef plane_kind("Plane", "Geometry", "pau"), cs_kind("CoordinateSystem", "GraphicItem", "pddd"),
    transf_kind("transf", "");

Affine affine_of(const Obj& cs) {
    Affine m;
    m.t = cs.at(0);
    m.c0 = cs.at(3);
    m.c1 = cs.at(6);
    m.c2 = cs.at(9);
    return m;
}

Ref make_cs(const Affine& m) {
    return make("CoordinateSystem", {m.t.x, m.t.y, m.t.z, m.c0.x, m.c0.y, m.c0.z, m.c1.x, m.c1.y, m.c1.z, m.c2.x, m.c2.y, m.c2.z});
}

Ref make_plane(Vec3 origin, Vec3 normal, Vec3 x_axis) {
    Vec3 n = unit(normal);
    Vec3 x = x_axis - n * x_axis.dot(n);
    if (x.length() < kTol) fail(Exc::Application, "the x axis of a plane cannot be parallel to its normal");
    x = unit(x);
    return make("Plane", {origin.x, origin.y, origin.z, n.x, n.y, n.z, x.x, x.y, x.z});
}

// The frame a record is drawn in (context_coordinate_system): the kinds that have one define it.
static std::map<std::string, std::function<Affine(const Obj&)>>& frames() {
    static std::map<std::string, std::function<Affine(const Obj&)>> table;
    return table;
}
void define_frame(const std::string& kind, std::function<Affine(const Obj&)> f) { frames()[kind] = std::move(f); }

static struct PlaneFrame {
    PlaneFrame() {
        define_frame("Plane", [](const Obj& p) {
            Affine m;
            m.t = p.at(0);
            m.c0 = p.at(6);
            m.c1 = p.at(3).cross(p.at(6));
            m.c2 = p.at(3);
            return m;
        });
        define_frame("CoordinateSystem", affine_of);
    }
} plane_frame;

static Affine inverse(const Affine& m) {
    double det = m.c0.dot(m.c1.cross(m.c2));
    if (std::fabs(det) < kTol) fail(Exc::Application, "the coordinate system is singular");
    // The rows of the inverse are the cross products of the columns over the determinant.
    Vec3 r0 = m.c1.cross(m.c2) * (1 / det), r1 = m.c2.cross(m.c0) * (1 / det), r2 = m.c0.cross(m.c1) * (1 / det);
    Affine inv;
    inv.c0 = {r0.x, r1.x, r2.x};
    inv.c1 = {r0.y, r1.y, r2.y};
    inv.c2 = {r0.z, r1.z, r2.z};
    inv.t = -inv.linear(m.t);
    return inv;
}

} // namespace libg

using namespace libg;

// ---- Plane ----
LIBG_CLASS(Plane)
LIBG_CAST(Plane)

LIBG_EXPORT void* Plane_by_origin_normal_x_axis(void* origin, void* normal, void* x_axis) {
    return guard([&] { return lend(make_plane(point_of(origin), vector_of(normal), vector_of(x_axis))); });
}
LIBG_EXPORT void* Plane_origin(void* p) { return guard([&] { return new_point(obj(p, "Plane").at(0)); }); }
LIBG_EXPORT void* Plane_normal(void* p) { return guard([&] { return new_vector(obj(p, "Plane").at(3)); }); }
LIBG_EXPORT void* Plane_x_axis(void* p) { return guard([&] { return new_vector(obj(p, "Plane").at(6)); }); }
LIBG_EXPORT void* Plane_y_axis(void* p) {
    return guard([&] { Obj& o = obj(p, "Plane"); return new_vector(o.at(3).cross(o.at(6))); });
}
LIBG_EXPORT void* Plane_offset(void* p, double distance) {
    return guard([&] {
        Obj& o = obj(p, "Plane");
        return lend(make_plane(o.at(0) + o.at(3) * distance, o.at(3), o.at(6)));
    });
}

// ---- CoordinateSystem ----
LIBG_CLASS(CoordinateSystem)
LIBG_CAST(CoordinateSystem)

LIBG_EXPORT void* CoordinateSystem_identity() { return lend(make_cs(Affine{})); }

LIBG_EXPORT void* CoordinateSystem_by_origin_vectors__SWIG_0(void* origin, void* x_axis, void* y_axis) {
    return guard([&] {
        Affine m;
        m.t = point_of(origin);
        m.c0 = vector_of(x_axis);
        m.c1 = vector_of(y_axis);
        m.c2 = unit(m.c0.cross(m.c1));
        return lend(make_cs(m));
    });
}

LIBG_EXPORT void* CoordinateSystem_by_origin_vectors__SWIG_1(void* origin, void* x_axis, void* y_axis, void* z_axis) {
    return guard([&] {
        Affine m;
        m.t = point_of(origin);
        m.c0 = vector_of(x_axis);
        m.c1 = vector_of(y_axis);
        m.c2 = vector_of(z_axis);
        inverse(m); // fails when singular
        return lend(make_cs(m));
    });
}

LIBG_EXPORT void* CoordinateSystem_origin(void* cs) { return guard([&] { return new_point(obj(cs, "CoordinateSystem").at(0)); }); }
LIBG_EXPORT void* CoordinateSystem_x_axis(void* cs) { return guard([&] { return new_vector(obj(cs, "CoordinateSystem").at(3)); }); }
LIBG_EXPORT void* CoordinateSystem_y_axis(void* cs) { return guard([&] { return new_vector(obj(cs, "CoordinateSystem").at(6)); }); }
LIBG_EXPORT void* CoordinateSystem_z_axis(void* cs) { return guard([&] { return new_vector(obj(cs, "CoordinateSystem").at(9)); }); }
LIBG_EXPORT void* CoordinateSystem_xy_plane(void* cs) {
    return guard([&] { Obj& o = obj(cs, "CoordinateSystem"); return lend(make_plane(o.at(0), o.at(9), o.at(3))); });
}
LIBG_EXPORT void* CoordinateSystem_inverse(void* cs) {
    return guard([&] { return lend(make_cs(inverse(affine_of(obj(cs, "CoordinateSystem"))))); });
}
LIBG_EXPORT int CoordinateSystem_is_equal_to(void* a, void* b) {
    return guard([&] {
        auto &x = obj(a, "CoordinateSystem").v, &y = obj(b, "CoordinateSystem").v;
        for (size_t i = 0; i < x.size(); ++i)
            if (std::fabs(x[i] - y[i]) > kTol) return 0;
        return 1;
    });
}

// The kernel transform of a coordinate system: the record lends a copy of its map, kept while it lives.
LIBG_EXPORT void* CoordinateSystem_asm_transform(void* cs) {
    return guard([&]() -> void* {
        Obj& o = obj(cs, "CoordinateSystem");
        Ref& t = lent(o, "transf", "transf");
        t->v = o.v;
        return &t;
    });
}

static void transform_by(void* h, void* transf) {
    auto& t = ref(transf, "transf");
    apply(obj(h, "TransformableItem"), affine_of(*t));
}
LIBG_EXPORT void TransformableItem_transform(void* h, void* transf) { guard([&] { transform_by(h, transf); }); }
LIBG_EXPORT void CoordinateSystem_transform(void* h, void* transf) { guard([&] { transform_by(h, transf); }); }
LIBG_EXPORT void Geometry_transform(void* h, void* cs) {
    guard([&] { apply(obj(h, "Geometry"), affine_of(obj(cs, "CoordinateSystem"))); });
}

// Maps from one coordinate system to the other: into world by the inverse of from, then by to.
LIBG_EXPORT void TransformableItem_transform_from_to(void* h, void* to_cs, void* from_cs) {
    guard([&] {
        Obj& o = obj(h, "TransformableItem");
        apply(o, inverse(affine_of(obj(from_cs, "CoordinateSystem"))));
        apply(o, affine_of(obj(to_cs, "CoordinateSystem")));
    });
}

LIBG_EXPORT void* TransformableItem_context_coordinate_system(void* h) {
    return guard([&] {
        Obj& o = obj(h, "TransformableItem");
        for (std::string k = o.kind; !k.empty(); k = kind_info(k).base) {
            auto it = frames().find(k);
            if (it != frames().end()) return lend(make_cs(it->second(o)));
        }
        return lend(make_cs(Affine{}));
    });
}

LIBG_EXPORT void CoordinateSystem_rotate__SWIG_4(void* cs, void* origin, void* axis, double degrees) {
    guard([&] { apply(obj(cs, "CoordinateSystem"), rotation(point_of(origin), vector_of(axis), degrees)); });
}
LIBG_EXPORT void CoordinateSystem_rotate__SWIG_5(void* cs, void* plane, double degrees) {
    guard([&] { Obj& p = obj(plane, "Plane"); apply(obj(cs, "CoordinateSystem"), rotation(p.at(0), p.at(3), degrees)); });
}
LIBG_EXPORT void* CoordinateSystem_scale(void* cs, double x, double y, double z) {
    return guard([&] { Ref c = clone(obj(cs, "CoordinateSystem")); apply(*c, scaling({}, x, y, z)); return lend(c); });
}
