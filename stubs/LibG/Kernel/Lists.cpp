// Plain stand-in of the native geometry kernel (libLibG.so), core: the std::vector lists the wrappers pass and get
// back. A number list keeps its values in the record's numbers, an object list its items in the parts (shared, as a
// vector of shared_ptr does). Another list is one more LIBG_NUMBER_LIST or LIBG_OBJECT_LIST line.
#include "LibG.h"

namespace libg {

Ref object_list(const std::string& kind, std::vector<Ref> items) {
    Ref list = make(kind);
    list->parts = std::move(items);
    return list;
}

std::vector<Ref>& items_of(void* list, const char* cls) { return obj(list, cls).parts; }

static size_t checked_index(int index, size_t size) {
    if (index < 0 || static_cast<size_t>(index) >= size) fail(Exc::ArgumentOutOfRange, "index", "index");
    return static_cast<size_t>(index);
}

static void checked_capacity(int capacity) {
    if (capacity < 0) fail(Exc::ArgumentOutOfRange, "capacity", "capacity");
}

} // namespace libg

using namespace libg;

#define LIBG_LIST_COMMON(Cls)                                                                                    \
    static KindDef kind_##Cls(#Cls, "");                                                                      \
    LIBG_DELETE(Cls)                                                                                             \
    LIBG_EXPORT void* new_##Cls##__SWIG_0() { return lend(make(#Cls)); }                                      \
    LIBG_EXPORT void* new_##Cls##__SWIG_2(int capacity) {                                                        \
        return guard([&] { checked_capacity(capacity); return lend(make(#Cls)); }); }

#define LIBG_NUMBER_LIST(Cls, T)                                                                                 \
    LIBG_LIST_COMMON(Cls)                                                                                        \
    LIBG_EXPORT void Cls##_Add(void* h, T x) { guard([&] { obj(h, #Cls).v.push_back(x); }); }                 \
    LIBG_EXPORT unsigned Cls##_size(void* h) { return guard([&] { return (unsigned)obj(h, #Cls).v.size(); }); } \
    LIBG_EXPORT T Cls##_getitem(void* h, int i) {                                                                \
        return guard([&] { auto& v = obj(h, #Cls).v; return (T)v[checked_index(i, v.size())]; }); }

#define LIBG_OBJECT_LIST(Cls)                                                                                    \
    LIBG_LIST_COMMON(Cls)                                                                                        \
    LIBG_EXPORT void Cls##_Add(void* h, void* item) {                                                           \
        guard([&] { auto* r = static_cast<Ref*>(item); items_of(h, #Cls).push_back(r ? *r : nullptr); }); }   \
    LIBG_EXPORT unsigned Cls##_size(void* h) { return guard([&] { return (unsigned)items_of(h, #Cls).size(); }); } \
    LIBG_EXPORT void* Cls##_getitem(void* h, int i) {                                                            \
        return guard([&] { auto& v = items_of(h, #Cls); return lend(v[checked_index(i, v.size())]); }); }

LIBG_NUMBER_LIST(DoubleList, double)
LIBG_NUMBER_LIST(IntList, int)
LIBG_NUMBER_LIST(UByteList, unsigned char)
LIBG_NUMBER_LIST(SizeTList, unsigned)

LIBG_OBJECT_LIST(TSplineVertexList)
LIBG_OBJECT_LIST(TSplineEdgeList)
LIBG_OBJECT_LIST(MeshList)

LIBG_OBJECT_LIST(PointList)
LIBG_OBJECT_LIST(PointPtrList)
LIBG_OBJECT_LIST(VectorList)
LIBG_OBJECT_LIST(VectorPtrList)
LIBG_OBJECT_LIST(CurveList)
LIBG_OBJECT_LIST(GeometryList)
LIBG_OBJECT_LIST(VertexList)
LIBG_OBJECT_LIST(EdgeList)
LIBG_OBJECT_LIST(FaceList)
LIBG_OBJECT_LIST(SurfaceList)
LIBG_OBJECT_LIST(PolygonList)
