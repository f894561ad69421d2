// Plain stand-in of the native geometry kernel (libLibG.so), area: export and import, in the stand-in's own plain text
// form. A file is a header line ("LibG stand-in geometry 1 units_mm 1", or "meshes") and then its records, one a line
// with its parts on the lines after it: kind, the count and values of its numbers, the count of its parts. Geometry is
// written scaled by the export's scale factor and read back divided by the import's (and by the units).
#include "LibG.h"

#include <fstream>
#include <limits>
#include <sstream>

using namespace libg;

namespace {

void write_record(std::ostream& out, const Obj& o, int depth) {
    out << std::string(2 * depth, ' ') << o.kind << " " << o.v.size();
    for (double x : o.v) out << " " << x;
    out << " " << o.parts.size() << "\n";
    for (auto& p : o.parts) {
        if (p) write_record(out, *p, depth + 1);
        else out << std::string(2 * depth + 2, ' ') << "null 0 0\n";
    }
}

Ref read_record(std::istream& in) {
    std::string kind;
    size_t n = 0;
    if (!(in >> kind >> n)) fail(Exc::IO, "the file ends inside a record");
    Ref o = make(kind, std::vector<double>(n));
    for (double& x : o->v)
        if (!(in >> x)) fail(Exc::IO, "a " + kind + " record has a bad number");
    if (!(in >> n)) fail(Exc::IO, "a " + kind + " record has no part count");
    for (size_t i = 0; i < n; ++i) o->parts.push_back(read_record(in));
    return kind == "null" ? nullptr : o;
}

void write_file(const std::string& path, const std::string& what, const std::vector<Ref>& records) {
    std::ofstream out(path);
    if (!out) fail(Exc::IO, "cannot write " + path);
    out.precision(std::numeric_limits<double>::max_digits10);
    out << "LibG stand-in " << what << " 1 units_mm 1\n";
    for (auto& r : records) {
        if (!r) fail(Exc::ArgumentNull, "an item to export is null", "objects_to_export");
        write_record(out, *r, 0);
    }
    if (!out) fail(Exc::IO, "cannot write " + path);
}

// The records of the file, each checked to be a `base`, and the millimetres of one of its units.
std::vector<Ref> read_file(const std::string& path, const std::string& what, const std::string& base, double& units_mm) {
    std::ifstream in(path);
    if (!in) fail(Exc::IO, "cannot open " + path);
    std::string header;
    std::getline(in, header);
    std::istringstream h(header);
    std::string w1, w2, kind, units;
    int version = 0;
    if (!(h >> w1 >> w2 >> kind >> version >> units >> units_mm) || w1 != "LibG" || kind != what || units_mm <= 0)
        fail(Exc::IO, path + " is not a LibG stand-in " + what + " file");
    std::vector<Ref> records;
    while (in >> std::ws, in.peek() != EOF) {
        Ref r = read_record(in);
        if (!r || !is_a(r->kind, base)) fail(Exc::IO, path + " holds a " + (r ? r->kind : "null") + ", not a " + base);
        records.push_back(r);
    }
    return records;
}

std::string path_of(void* filename) {
    std::string path;
    for (double b : obj(filename, "UByteList").v) path += (char)(unsigned char)b;
    return path;
}

} // namespace

LIBG_EXPORT void ASMExporter_export_geometry__SWIG_0(void* filename, void* objects, double scale_factor) {
    guard([&] {
        if (scale_factor <= 0) fail(Exc::ArgumentOutOfRange, "the scale factor must be positive", "scale_factor");
        std::vector<Ref> scaled;
        for (auto& g : items_of(objects, "GeometryList")) {
            if (!g) fail(Exc::ArgumentNull, "an item to export is null", "objects_to_export");
            scaled.push_back(clone(*g));
            apply(*scaled.back(), scaling(scale_factor));
        }
        write_file(path_of(filename), "geometry", scaled);
    });
}

LIBG_EXPORT void* ASMImporter_load_sat(void* filename, double scale_factor, double mm_per_unit) {
    return guard([&]() -> void* {
        if (scale_factor <= 0 || mm_per_unit <= 0) fail(Exc::ArgumentOutOfRange, "the scale and units must be positive", "scaleFactor");
        double units_mm = 1;
        auto records = read_file(path_of(filename), "geometry", "Geometry", units_mm);
        double s = units_mm / mm_per_unit / scale_factor;
        for (auto& r : records) apply(*r, scaling(s));
        return lend(object_list("GeometryList", records));
    });
}

// Returns the path it wrote.
LIBG_EXPORT char* MeshExporter_export_meshes(const char* filename, void* meshes) {
    return guard([&] {
        std::string path = filename ? filename : "";
        write_file(path, "meshes", items_of(meshes, "MeshList"));
        return out_string(path);
    });
}

LIBG_EXPORT void* AMTImporter_import_file(const char* file_name) {
    return guard([&]() -> void* {
        double units_mm = 1;
        return lend(object_list("MeshList", read_file(file_name ? file_name : "", "meshes", "Mesh", units_mm)));
    });
}
