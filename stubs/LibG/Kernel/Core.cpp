// Plain stand-in of the native geometry kernel (libLibG.so), core: records, kinds, handles, the registered SWIG
// callbacks, errors and strings, and the entry points of the root wrapper DSObject. See LibG.h.
#include "LibG.h"

#include <cstdio>
#include <cstdlib>
#include <cstring>

namespace libg {

// ---- vectors ----
Vec3 unit(Vec3 v) {
    double l = v.length();
    if (l < kTol) fail(Exc::Application, "the vector has zero length");
    return v * (1.0 / l);
}

Vec3 rotate(Vec3 v, Vec3 axis, double radians) {
    Vec3 k = unit(axis);
    double c = std::cos(radians), s = std::sin(radians);
    return v * c + k.cross(v) * s + k * (k.dot(v) * (1 - c));
}

Vec3 default_x_axis(Vec3 normal) {
    Vec3 n = unit(normal);
    Vec3 ref = std::fabs(n.z) > 1 - kTol ? Vec3{1, 0, 0} : Vec3{0, 0, 1}.cross(n);
    return unit(ref - n * ref.dot(n));
}

// ---- records ----
Obj::~Obj() {
    for (auto& l : lent) delete l.second;
}

Ref make(const std::string& kind, std::vector<double> numbers) {
    return std::make_shared<Obj>(kind, std::move(numbers));
}

Ref clone(const Obj& o) {
    Ref c = make(o.kind, o.v);
    for (auto& p : o.parts) c->parts.push_back(p ? clone(*p) : nullptr);
    c->facet_tolerance = o.facet_tolerance;
    c->max_grid_lines = o.max_grid_lines;
    return c;
}

// ---- kinds ----
static std::map<std::string, KindInfo>& kinds() {
    static std::map<std::string, KindInfo> table;
    return table;
}

void define_kind(const std::string& name, const std::string& base, const std::string& layout) {
    kinds()[name] = {base, layout};
}

const KindInfo& kind_info(const std::string& kind) {
    static const KindInfo none{};
    auto it = kinds().find(kind);
    return it == kinds().end() ? none : it->second;
}

bool is_a(const std::string& kind, const std::string& base) {
    for (std::string k = kind; !k.empty(); k = kind_info(k).base)
        if (k == base) return true;
    return false;
}

static KindDef dsobject("DSObject", ""), transformable("TransformableItem", "DSObject"),
    graphic("GraphicItem", "TransformableItem"), geometry("Geometry", "GraphicItem");

// ---- errors: the callbacks SWIG's runtime registers ----
using ExceptionCallback = void (*)(const char*);
using ArgumentCallback = void (*)(const char*, const char*);
using StringCallback = char* (*)(const char*);
static ExceptionCallback exception_callbacks[11];
static ArgumentCallback argument_callbacks[3];
static StringCallback string_callback;

void fail(Exc kind, const std::string& message, const std::string& param) {
    throw Error{kind, message, param};
}

void raise(const Error& e) {
    int i = static_cast<int>(e.kind);
    if (e.kind >= Exc::Argument) {
        if (auto cb = argument_callbacks[i - static_cast<int>(Exc::Argument)]) return cb(e.message.c_str(), e.param.c_str());
    } else if (auto cb = exception_callbacks[i]) {
        return cb(e.message.c_str());
    }
    std::fprintf(stderr, "LibG: %s\n", e.message.c_str());
}

// ---- handles ----
void* lend(Ref r) { return r ? new Ref(std::move(r)) : nullptr; }

Ref& ref(void* h, const char* cls) {
    auto* r = static_cast<Ref*>(h);
    if (!r || !*r) fail(Exc::ArgumentNull, std::string(cls) + " reference is null", cls);
    return *r;
}

Obj& obj(void* h, const char* cls) {
    Ref& r = ref(h, cls);
    if (!is_a(r->kind, cls)) fail(Exc::InvalidCast, "a " + r->kind + " is not a " + cls);
    return *r;
}

Ref& lent(Obj& o, const std::string& name, const std::string& kind) {
    Ref*& slot = o.lent[name];
    if (!slot) slot = new Ref(make(kind));
    return *slot;
}

// ---- strings ----
char* out_string(const std::string& s) {
    if (string_callback) return string_callback(s.c_str());
    return strdup(s.c_str());
}

} // namespace libg

using namespace libg;

LIBG_EXPORT void SWIGRegisterExceptionCallbacks_LibG(ExceptionCallback application, ExceptionCallback arithmetic,
    ExceptionCallback divideByZero, ExceptionCallback indexOutOfRange, ExceptionCallback invalidCast,
    ExceptionCallback invalidOperation, ExceptionCallback io, ExceptionCallback nullReference,
    ExceptionCallback outOfMemory, ExceptionCallback overflow, ExceptionCallback system) {
    ExceptionCallback all[] = {application, arithmetic, divideByZero, indexOutOfRange, invalidCast, invalidOperation,
                               io, nullReference, outOfMemory, overflow, system};
    std::memcpy(exception_callbacks, all, sizeof all);
}

LIBG_EXPORT void SWIGRegisterExceptionArgumentCallbacks_LibG(ArgumentCallback argument, ArgumentCallback argumentNull,
                                                              ArgumentCallback argumentOutOfRange) {
    argument_callbacks[0] = argument;
    argument_callbacks[1] = argumentNull;
    argument_callbacks[2] = argumentOutOfRange;
}

LIBG_EXPORT void SWIGRegisterStringCallback_LibG(StringCallback callback) { string_callback = callback; }

// ---- DSObject ----
LIBG_DELETE(DSObject)
