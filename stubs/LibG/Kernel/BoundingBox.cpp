// Plain stand-in of the native geometry kernel (libLibG.so), area: bounding boxes. A BoundingBox record holds its min
// and max corners (axis-aligned, never oriented). A geometry's extent is the box of its positions and its parts,
// unless its kind defines another (an arc's is its extremes).
#include "LibG.h"

#include <limits>

namespace libg {

static KindDef box_kind("BoundingBox", "GraphicItem", "pp");

static std::map<std::string, ExtentFn>& extents() {
    static std::map<std::string, ExtentFn> table;
    return table;
}

void define_extent(const std::string& kind, ExtentFn f) { extents()[kind] = std::move(f); }

static void extend(const Obj& o, Vec3& lo, Vec3& hi) {
    for (std::string k = o.kind; !k.empty(); k = kind_info(k).base) {
        auto it = extents().find(k);
        if (it != extents().end()) return it->second(o, lo, hi);
    }
    size_t i = 0;
    for (char c : kind_info(o.kind).layout) {
        if (c == 'p') {
            Vec3 p = o.at(i);
            lo = {std::fmin(lo.x, p.x), std::fmin(lo.y, p.y), std::fmin(lo.z, p.z)};
            hi = {std::fmax(hi.x, p.x), std::fmax(hi.y, p.y), std::fmax(hi.z, p.z)};
        }
        i += c == 'p' || c == 'd' || c == 'u' || c == 'a' ? 3 : 1;
    }
    for (auto& p : o.parts)
        if (p) extend(*p, lo, hi);
}

static void* box_of(const std::vector<Ref>& geometries) {
    double inf = std::numeric_limits<double>::infinity();
    Vec3 lo{inf, inf, inf}, hi{-inf, -inf, -inf};
    for (auto& g : geometries) {
        if (!g || !is_a(g->kind, "Geometry")) fail(Exc::ArgumentNull, "Geometry reference is null", "Geometry");
        extend(*g, lo, hi);
    }
    if (lo.x > hi.x) fail(Exc::Application, "no geometry to bound");
    return lend(make("BoundingBox", {lo.x, lo.y, lo.z, hi.x, hi.y, hi.z}));
}

// Its twelve edges, one strip each.
static struct BoxEdges {
    BoxEdges() {
        define_tessellator("BoundingBox", [](const Obj& b, Graphics& g) {
            Vec3 lo = b.at(0), hi = b.at(3);
            auto corner = [&](int i) { return Vec3{i & 1 ? hi.x : lo.x, i & 2 ? hi.y : lo.y, i & 4 ? hi.z : lo.z}; };
            for (int i = 0; i < 8; ++i)
                for (int bit : {1, 2, 4})
                    if (!(i & bit)) {
                        for (Vec3 p : {corner(i), corner(i | bit)}) g.strips.insert(g.strips.end(), {p.x, p.y, p.z});
                        g.strip_counts.push_back(2);
                    }
        });
    }
} box_edges;

} // namespace libg

using namespace libg;

LIBG_CLASS(BoundingBox)

LIBG_EXPORT void* BoundingBox_by_geometry__SWIG_0(void* geometry) { return guard([&] { return box_of({ref(geometry, "Geometry")}); }); }
LIBG_EXPORT void* BoundingBox_by_geometry__SWIG_1(void* geometries) { return guard([&] { return box_of(items_of(geometries, "GeometryList")); }); }

// From its min and max corners.
LIBG_EXPORT void* BoundingBox_by_corners(void* min, void* max) {
    return guard([&] { Vec3 lo = point_of(min), hi = point_of(max); return lend(make("BoundingBox", {lo.x, lo.y, lo.z, hi.x, hi.y, hi.z})); });
}
// Axis-aligned: never oriented, its frame the world's.
LIBG_EXPORT int BoundingBox_is_oriented(void* h) { return guard([&] { obj(h, "BoundingBox"); return 0; }); }
LIBG_EXPORT void* BoundingBox_context_coordinate_system(void* h) { return guard([&] { obj(h, "BoundingBox"); return lend(make_cs(Affine{})); }); }

LIBG_EXPORT void* BoundingBox_min_point(void* h) { return guard([&] { return new_point(obj(h, "BoundingBox").at(0)); }); }
LIBG_EXPORT void* BoundingBox_max_point(void* h) { return guard([&] { return new_point(obj(h, "BoundingBox").at(3)); }); }

LIBG_EXPORT int BoundingBox_contains(void* h, void* point) {
    return guard([&] {
        Obj& b = obj(h, "BoundingBox");
        Vec3 p = point_of(point), lo = b.at(0), hi = b.at(3);
        for (int k = 0; k < 3; ++k)
            if (p[k] < lo[k] - kTol || p[k] > hi[k] + kTol) return 0;
        return 1;
    });
}
