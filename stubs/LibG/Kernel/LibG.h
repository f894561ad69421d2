// Plain stand-in of the native geometry kernel behind LibGPINVOKE (libLibG.so): the core every area file includes.
// The kernel is a host and is not rebuilt. Each object is a record (its kind, the kernel's type name, and its numbers,
// plus parts for composite records and lists) shared by the handles the wrappers hold.
//
// Handles: a handle is a heap-allocated Ref (a shared_ptr to the record). Every factory, getter, cast, list getitem
// and upcast returns a new handle the managed side owns and frees with delete_<Class>; all of them share the record,
// so an in-place change through one wrapper level is seen by every other. 0 is null.
// Errors: an area throws Error (fail(...)); the export's guard() hands it to the registered SWIG callback, which sets
// the managed pending exception, and returns a zero value that the wrapper then throws on.
// Adding an area: a new .cpp in this folder (the MSBuild target compiles every one) that defines its kinds with
// KindDef (type name, base, layout of its numbers) and exports its entry points with LIBG_EXPORT and guard().
#pragma once
#include <cmath>
#include <functional>
#include <map>
#include <memory>
#include <string>
#include <type_traits>
#include <vector>

#define LIBG_EXPORT extern "C" __attribute__((visibility("default")))

namespace libg {

constexpr double kTol = 1e-6;
constexpr double kPi = 3.14159265358979323846;
inline double rad(double degrees) { return degrees * kPi / 180.0; }
inline double deg(double radians) { return radians * 180.0 / kPi; }

struct Vec3 {
    double x = 0, y = 0, z = 0;
    Vec3 operator+(Vec3 o) const { return {x + o.x, y + o.y, z + o.z}; }
    Vec3 operator-(Vec3 o) const { return {x - o.x, y - o.y, z - o.z}; }
    Vec3 operator-() const { return {-x, -y, -z}; }
    Vec3 operator*(double s) const { return {x * s, y * s, z * s}; }
    double dot(Vec3 o) const { return x * o.x + y * o.y + z * o.z; }
    Vec3 cross(Vec3 o) const { return {y * o.z - z * o.y, z * o.x - x * o.z, x * o.y - y * o.x}; }
    double length() const { return std::sqrt(dot(*this)); }
    double operator[](int i) const { return i == 0 ? x : i == 1 ? y : z; }
};
Vec3 unit(Vec3 v);                              // fails on a zero vector
Vec3 rotate(Vec3 v, Vec3 axis, double radians); // about an axis through the origin
Vec3 default_x_axis(Vec3 normal);               // the x axis a plane with this normal gets by default

// ---- records ----
struct Obj;
using Ref = std::shared_ptr<Obj>;

struct Obj {
    std::string kind;            // the kernel's type name: "Point", "Line", "DoubleList"...
    std::vector<double> v;       // its numbers, laid out as its KindDef says
    std::vector<Ref> parts;      // segments of a composite, items of an object list
    std::map<std::string, Ref*> lent; // handles the record lends (render buffers...): it frees them, not the wrapper
    double facet_tolerance = 0;
    int max_grid_lines = 0;
    Obj(std::string k, std::vector<double> n = {}) : kind(std::move(k)), v(std::move(n)) {}
    Obj(const Obj&) = delete;
    ~Obj();
    Vec3 at(size_t i) const { return {v[i], v[i + 1], v[i + 2]}; }
    void put(size_t i, Vec3 p) { v[i] = p.x; v[i + 1] = p.y; v[i + 2] = p.z; }
};
Ref make(const std::string& kind, std::vector<double> numbers = {});
Ref clone(const Obj& o);         // deep copy, parts too; lent buffers are not copied

// ---- kinds ----
// Layout letters, one per slot: 'p' position (3 numbers), 'd' direction (3), 'u' unit direction (3),
// 'a' unit axis that flips with a mirror (3), 'l' length (1, scales), 'n' plain number (1).
struct KindInfo { std::string base, layout; };
void define_kind(const std::string& name, const std::string& base, const std::string& layout);
struct KindDef { KindDef(const std::string& n, const std::string& b, const std::string& l = "") { define_kind(n, b, l); } };
bool is_a(const std::string& kind, const std::string& base);
const KindInfo& kind_info(const std::string& kind);

// ---- errors ----
enum class Exc { Application, Arithmetic, DivideByZero, IndexOutOfRange, InvalidCast, InvalidOperation, IO,
                 NullReference, OutOfMemory, Overflow, System, Argument, ArgumentNull, ArgumentOutOfRange };
struct Error { Exc kind; std::string message; std::string param; };
[[noreturn]] void fail(Exc kind, const std::string& message, const std::string& param = "");
void raise(const Error& e);      // calls the registered callback: the wrapper throws after the call

template <class F> auto guard(F f) -> decltype(f()) {
    using R = decltype(f());
    try { return f(); }
    catch (const Error& e) { raise(e); }
    catch (const std::exception& e) { raise({Exc::Application, e.what(), ""}); }
    if constexpr (!std::is_void_v<R>) return R{};
}

// ---- handles ----
void* lend(Ref r);                          // a new owned handle, 0 for null
Ref& ref(void* h, const char* cls);         // the record behind a handle; fails on null
Obj& obj(void* h, const char* cls);         // same, checked to be a cls (or derived) record
inline Vec3 point_of(void* h) { return obj(h, "Point").at(0); }
inline Vec3 vector_of(void* h) { return obj(h, "Vector").at(0); }
inline void* new_point(Vec3 p) { return lend(make("Point", {p.x, p.y, p.z})); }
inline void* new_vector(Vec3 p) { return lend(make("Vector", {p.x, p.y, p.z})); }
Ref& lent(Obj& o, const std::string& name, const std::string& kind); // a buffer the record keeps and lends

// ---- strings ----
char* out_string(const std::string& s);     // what a string result returns: the runtime frees it

// ---- lists ----
Ref object_list(const std::string& kind, std::vector<Ref> items);
std::vector<Ref>& items_of(void* list, const char* cls);

// ---- hooks the areas fill ----
// Transform: an affine map applied to a record by its layout (Transform.cpp).
struct Affine { Vec3 c0{1, 0, 0}, c1{0, 1, 0}, c2{0, 0, 1}, t{}; Vec3 linear(Vec3 v) const { return c0 * v.x + c1 * v.y + c2 * v.z; } };
void apply(Obj& o, const Affine& m);
Affine scaling(double f);
// Planes and coordinate systems (PlaneCoordinateSystem.cpp): a coordinate system's map, and the frame of a kind,
// which context_coordinate_system answers.
Affine affine_of(const Obj& cs);
Ref make_cs(const Affine& m);
Ref make_plane(Vec3 origin, Vec3 normal, Vec3 x_axis);
void define_frame(const std::string& kind, std::function<Affine(const Obj&)> f);
// The frame of a record laid out as origin, unit normal, unit x axis (a plane, an arc, an ellipse): x, normal x x, normal.
Affine origin_normal_x_frame(const Obj& o);
// Extent of a record for bounding boxes (BoundingBox.cpp); by default its positions and parts.
using ExtentFn = std::function<void(const Obj&, Vec3& lo, Vec3& hi)>;
void define_extent(const std::string& kind, ExtentFn f);
// Render buffers of a record (Graphics.cpp): a tessellator fills them for its kind.
struct Graphics {
    std::vector<double> points, strips, triangles, normals;
    std::vector<double> strip_counts;
    double tolerance = 0; int max_grid_lines = 0;
};
using TessellateFn = std::function<void(const Obj&, Graphics&)>;
void define_tessellator(const std::string& kind, TessellateFn f);

} // namespace libg

// The entry points of a wrapper class: delete (every class), the smart-pointer upcast to its base, and cast.
#define LIBG_DELETE(Cls) \
    LIBG_EXPORT void delete_##Cls(void* h) { delete static_cast<libg::Ref*>(h); }
#define LIBG_CLASS(Cls) \
    LIBG_DELETE(Cls) \
    LIBG_EXPORT void* Cls##_SWIGSmartPtrUpcast(void* h) { return h ? new libg::Ref(*static_cast<libg::Ref*>(h)) : nullptr; }
#define LIBG_CAST(Cls) \
    LIBG_EXPORT void* Cls##_cast(void* h) { \
        auto* r = static_cast<libg::Ref*>(h); \
        return r && *r && libg::is_a((*r)->kind, #Cls) ? libg::lend(*r) : nullptr; }
