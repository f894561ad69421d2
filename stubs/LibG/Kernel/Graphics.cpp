// Plain stand-in of the native geometry kernel (libLibG.so), area: render buffers. A graphic item's buffers are made
// by the tessellator of its kind (or of the nearest base kind that has one) from its current numbers, each time they
// are read; the record keeps them and lends them (the wrappers take them without ownership). No kind sets colours,
// so the colour buffers stay empty and the renderer uses its own.
#include "LibG.h"

namespace libg {

static std::map<std::string, TessellateFn>& tessellators() {
    static std::map<std::string, TessellateFn> table;
    return table;
}

void define_tessellator(const std::string& kind, TessellateFn f) { tessellators()[kind] = std::move(f); }

static Graphics tessellate(const Obj& o) {
    Graphics g;
    g.tolerance = o.facet_tolerance;
    g.max_grid_lines = o.max_grid_lines;
    for (std::string k = o.kind; !k.empty(); k = kind_info(k).base) {
        auto it = tessellators().find(k);
        if (it != tessellators().end()) { it->second(o, g); break; }
    }
    return g;
}

static void* buffer(void* h, const char* name, const char* list_kind, std::vector<double> Graphics::*field) {
    Obj& o = obj(h, "GraphicItem");
    Ref& list = lent(o, name, list_kind);
    list->v = field ? tessellate(o).*field : std::vector<double>{};
    return &list;
}

} // namespace libg

using namespace libg;

LIBG_EXPORT void GraphicItem_set_facet_tolerance(void* h, double tolerance) {
    guard([&] { obj(h, "GraphicItem").facet_tolerance = tolerance; });
}
LIBG_EXPORT void GraphicItem_set_max_grid_lines(void* h, int lines) { guard([&] { obj(h, "GraphicItem").max_grid_lines = lines; }); }

#define LIBG_BUFFER(name, kind, field) \
    LIBG_EXPORT void* GraphicItem_##name(void* h) { return guard([&] { return buffer(h, #name, #kind, field); }); }
LIBG_BUFFER(point_vertices, DoubleList, &Graphics::points)
LIBG_BUFFER(point_colors, UByteList, nullptr)
LIBG_BUFFER(line_strip_vertices, DoubleList, &Graphics::strips)
LIBG_BUFFER(num_line_strip_vertices, SizeTList, &Graphics::strip_counts)
LIBG_BUFFER(line_strip_colors, UByteList, nullptr)
LIBG_BUFFER(triangle_vertices, DoubleList, &Graphics::triangles)
LIBG_BUFFER(triangle_normals, DoubleList, &Graphics::normals)
LIBG_BUFFER(triangle_uvs, DoubleList, nullptr)
LIBG_BUFFER(triangle_colors, UByteList, nullptr)
