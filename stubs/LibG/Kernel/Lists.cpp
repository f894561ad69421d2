// Plain stand-in of the native geometry kernel (libLibG.so), core: the std::vector lists the wrappers pass and get
// back. A number list keeps its values in the record's numbers, an object list its items in the parts (shared, as a
// vector of shared_ptr does). Another list is one more line of LIBG_LIST and the entry points it needs.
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

// Each list exports only the entry points its wrappers reach: its kind and delete, then what it needs of new (empty,
// or with a capacity), Add, and size with getitem.
#define LIBG_LIST(Cls)                                                                                           \
    static KindDef kind_##Cls(#Cls, "");                                                                      \
    LIBG_DELETE(Cls)
#define LIBG_LIST_NEW(Cls) LIBG_EXPORT void* new_##Cls##__SWIG_0() { return lend(make(#Cls)); }
#define LIBG_LIST_NEW_CAPACITY(Cls)                                                                              \
    LIBG_EXPORT void* new_##Cls##__SWIG_2(int capacity) {                                                        \
        return guard([&] { checked_capacity(capacity); return lend(make(#Cls)); }); }

#define LIBG_NUMBER_ADD(Cls, T) \
    LIBG_EXPORT void Cls##_Add(void* h, T x) { guard([&] { obj(h, #Cls).v.push_back(x); }); }
#define LIBG_NUMBER_SIZE(Cls) \
    LIBG_EXPORT unsigned Cls##_size(void* h) { return guard([&] { return (unsigned)obj(h, #Cls).v.size(); }); }
#define LIBG_NUMBER_READ(Cls, T)                                                                                 \
    LIBG_NUMBER_SIZE(Cls)                                                                                        \
    LIBG_EXPORT T Cls##_getitem(void* h, int i) {                                                                \
        return guard([&] { auto& v = obj(h, #Cls).v; return (T)v[checked_index(i, v.size())]; }); }

#define LIBG_OBJECT_ADD(Cls)                                                                                     \
    LIBG_EXPORT void Cls##_Add(void* h, void* item) {                                                           \
        guard([&] { auto* r = static_cast<Ref*>(item); items_of(h, #Cls).push_back(r ? *r : nullptr); }); }
#define LIBG_OBJECT_READ(Cls)                                                                                    \
    LIBG_EXPORT unsigned Cls##_size(void* h) { return guard([&] { return (unsigned)items_of(h, #Cls).size(); }); } \
    LIBG_EXPORT void* Cls##_getitem(void* h, int i) {                                                            \
        return guard([&] { auto& v = items_of(h, #Cls); return lend(v[checked_index(i, v.size())]); }); }

LIBG_LIST(DoubleList) LIBG_LIST_NEW(DoubleList) LIBG_NUMBER_ADD(DoubleList, double) LIBG_NUMBER_READ(DoubleList, double)
LIBG_LIST(IntList) LIBG_LIST_NEW_CAPACITY(IntList) LIBG_NUMBER_ADD(IntList, int) LIBG_NUMBER_READ(IntList, int)
LIBG_LIST(UByteList) LIBG_LIST_NEW(UByteList) LIBG_NUMBER_ADD(UByteList, unsigned char) LIBG_NUMBER_SIZE(UByteList)
LIBG_LIST(SizeTList) LIBG_LIST_NEW(SizeTList) LIBG_NUMBER_ADD(SizeTList, unsigned) LIBG_NUMBER_READ(SizeTList, unsigned)

LIBG_LIST(TSplineVertexList) LIBG_LIST_NEW(TSplineVertexList) LIBG_OBJECT_ADD(TSplineVertexList) LIBG_OBJECT_READ(TSplineVertexList)
LIBG_LIST(TSplineEdgeList) LIBG_OBJECT_READ(TSplineEdgeList)
LIBG_LIST(TSplineFaceList) LIBG_OBJECT_READ(TSplineFaceList)
LIBG_LIST(TSplineReflectionList) LIBG_LIST_NEW(TSplineReflectionList) LIBG_OBJECT_ADD(TSplineReflectionList) LIBG_OBJECT_READ(TSplineReflectionList)
LIBG_LIST(MeshList) LIBG_LIST_NEW(MeshList) LIBG_OBJECT_ADD(MeshList) LIBG_OBJECT_READ(MeshList)

LIBG_LIST(PointList) LIBG_LIST_NEW_CAPACITY(PointList) LIBG_OBJECT_ADD(PointList)
LIBG_LIST(GeometryList) LIBG_LIST_NEW_CAPACITY(GeometryList) LIBG_OBJECT_ADD(GeometryList) LIBG_OBJECT_READ(GeometryList)
LIBG_LIST(PointPtrList) LIBG_OBJECT_READ(PointPtrList)
LIBG_LIST(CurveList) LIBG_LIST_NEW_CAPACITY(CurveList) LIBG_OBJECT_ADD(CurveList) LIBG_OBJECT_READ(CurveList)
LIBG_LIST(VertexList) LIBG_OBJECT_READ(VertexList)
LIBG_LIST(EdgeList) LIBG_OBJECT_READ(EdgeList)
LIBG_LIST(FaceList) LIBG_OBJECT_READ(FaceList)
LIBG_LIST(LoopList) LIBG_OBJECT_READ(LoopList)
LIBG_LIST(CoEdgeList) LIBG_OBJECT_READ(CoEdgeList)
LIBG_LIST(SurfaceList) LIBG_OBJECT_READ(SurfaceList)
LIBG_LIST(PolygonList) LIBG_OBJECT_READ(PolygonList)
