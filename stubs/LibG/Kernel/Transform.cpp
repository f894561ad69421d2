// Plain stand-in of the native geometry kernel (libLibG.so), area: what every transformable item and geometry
// answers: clone, an affine map applied in place to the record by its kind's layout (a transform, an export's or
// import's scale), its type name and almost-equality.
#include "LibG.h"

namespace libg {

void apply(Obj& o, const Affine& m) {
    const std::string& layout = kind_info(o.kind).layout;
    double det = m.c0.dot(m.c1.cross(m.c2));
    double s = std::cbrt(std::fabs(det));
    bool similar = std::fabs(m.c0.dot(m.c1)) < kTol && std::fabs(m.c1.dot(m.c2)) < kTol && std::fabs(m.c0.dot(m.c2)) < kTol &&
                   std::fabs(m.c0.length() - s) < kTol && std::fabs(m.c1.length() - s) < kTol;
    if (layout.find('l') != std::string::npos && !similar)
        fail(Exc::Application, "a " + o.kind + " cannot be scaled non-uniformly");
    size_t i = 0;
    for (char c : layout) {
        switch (c) {
        case 'p': o.put(i, m.linear(o.at(i)) + m.t); i += 3; break;
        case 'd': o.put(i, m.linear(o.at(i))); i += 3; break;
        case 'u': o.put(i, unit(m.linear(o.at(i)))); i += 3; break;
        case 'a': o.put(i, unit(m.linear(o.at(i))) * (det < 0 ? -1 : 1)); i += 3; break;
        case 'l': o.v[i] *= s; i += 1; break;
        default: i += 1; break;
        }
    }
    for (auto& p : o.parts)
        if (p) apply(*p, m);
}

Affine scaling(double f) {
    Affine m;
    m.c0 = {f, 0, 0};
    m.c1 = {0, f, 0};
    m.c2 = {0, 0, f};
    return m;
}

} // namespace libg

using namespace libg;

LIBG_CLASS(TransformableItem)
LIBG_CLASS(GraphicItem)
LIBG_CLASS(Geometry)

LIBG_EXPORT void* TransformableItem_clone(void* h) { return guard([&] { return lend(clone(obj(h, "TransformableItem"))); }); }

// Uniformly about the world origin, in place.
LIBG_EXPORT void TransformableItem_scale__SWIG_0(void* h, double f) { guard([&] { apply(obj(h, "TransformableItem"), scaling(f)); }); }

LIBG_EXPORT char* Geometry_type_name(void* h) { return guard([&] { return out_string(obj(h, "Geometry").kind); }); }

// Same kind, same numbers within the tolerance, parts alike.
static bool almost_equal(const Obj& a, const Obj& b) {
    if (a.kind != b.kind || a.v.size() != b.v.size() || a.parts.size() != b.parts.size()) return false;
    for (size_t i = 0; i < a.v.size(); ++i)
        if (std::fabs(a.v[i] - b.v[i]) > kTol) return false;
    for (size_t i = 0; i < a.parts.size(); ++i)
        if (!a.parts[i] || !b.parts[i] || !almost_equal(*a.parts[i], *b.parts[i])) return false;
    return true;
}

LIBG_EXPORT int Geometry_is_almost_equal_to(void* a, void* b) {
    return guard([&] { return almost_equal(obj(a, "Geometry"), obj(b, "Geometry")) ? 1 : 0; });
}
