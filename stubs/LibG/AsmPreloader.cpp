// Plain stand-in of the geometry kernel's native preloader (LibG.AsmPreloader.Unmanaged.dll); the kernel is a host
// and is not rebuilt. It takes the folder the managed side hands it, checks that it exists and records it, so that
// a caller can read back what was preloaded.
#include <cstdio>
#include <string>
#include <sys/stat.h>

static std::string preloaded;

extern "C" void ds_AsmPreloader_preload_asm_libraries(const unsigned char* asm_directory)
{
    // The managed side passes the folder's UTF-8 bytes, ending in a zero.
    std::string directory(reinterpret_cast<const char*>(asm_directory));
    struct stat info;
    if (stat(directory.c_str(), &info) != 0 || !S_ISDIR(info.st_mode))
    {
        std::fprintf(stderr, "LibG.AsmPreloader: no such folder: %s\n", directory.c_str());
        return;
    }
    preloaded = directory;
}

// The folder of the last successful preload, empty when there was none.
extern "C" const char* ds_AsmPreloader_preloaded_directory()
{
    return preloaded.c_str();
}
