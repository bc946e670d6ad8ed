/* Stand-in for Windows' kernel32 on Linux: the three functions FenveZa P/Invokes
   as [DllImport("kernel32")] to load the J2534 PassThru DLL, over dlopen/dlsym/dlclose.
   Not the real kernel32. */
#include <dlfcn.h>

void *LoadLibraryA(const char *path)
{
    return dlopen(path, RTLD_NOW);
}

void *GetProcAddress(void *module, const char *name)
{
    return module ? dlsym(module, name) : 0;
}

int FreeLibrary(void *module)
{
    return module && dlclose(module) == 0;
}
