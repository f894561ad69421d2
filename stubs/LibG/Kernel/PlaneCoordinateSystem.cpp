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

Affine origin_normal_x_frame(const Obj& o) {
    Affine m;
    m.t = o.at(0);
    m.c0 = o.at(6);
    m.c1 = o.at(3).cross(o.at(6));
    m.c2 = o.at(3);
    return m;
}

static struct PlaneFrame {
    PlaneFrame() {
        define_frame("Plane", origin_normal_x_frame);
        define_frame("CoordinateSystem", affine_of);
    }
} plane_frame;

} // namespace libg

using namespace libg;

// ---- Plane ----
LIBG_CLASS(Plane)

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

LIBG_EXPORT void* CoordinateSystem_identity() { return lend(make_cs(Affine{})); }
LIBG_EXPORT void* CoordinateSystem_wcs() { return CoordinateSystem_identity(); }
LIBG_EXPORT void* CoordinateSystem_origin(void* cs) { return guard([&] { return new_point(obj(cs, "CoordinateSystem").at(0)); }); }
LIBG_EXPORT void* CoordinateSystem_x_axis(void* cs) { return guard([&] { return new_vector(obj(cs, "CoordinateSystem").at(3)); }); }
LIBG_EXPORT void* CoordinateSystem_y_axis(void* cs) { return guard([&] { return new_vector(obj(cs, "CoordinateSystem").at(6)); }); }
LIBG_EXPORT void* CoordinateSystem_z_axis(void* cs) { return guard([&] { return new_vector(obj(cs, "CoordinateSystem").at(9)); }); }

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

// The kernel transform of a coordinate system: the record lends a copy of its map, kept while it lives.
LIBG_EXPORT void* CoordinateSystem_asm_transform(void* cs) {
    return guard([&]() -> void* {
        Obj& o = obj(cs, "CoordinateSystem");
        Ref& t = lent(o, "transf", "transf");
        t->v = o.v;
        return &t;
    });
}

LIBG_EXPORT void TransformableItem_transform(void* h, void* transf) {
    guard([&] { apply(obj(h, "TransformableItem"), affine_of(*ref(transf, "transf"))); });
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
