/* Stand-in for coredll.dll's shell icon call SHGetFileInfo: a file's shell icon is the program icon
 * of icons.c, given as a real libgdiplus image (what Mono takes as an HICON); a file that is not
 * there has none (0). */
#include "../common/state.h"
#include <stdint.h>

intptr_t stub_file_icon(const char *file);

/* SHFILEINFO starts with hIcon */
intptr_t SHGetFileInfo(const char *path, uint32_t attributes, intptr_t *info, uint32_t size, uint32_t flags)
{
    intptr_t icon = path ? stub_file_icon(path) : 0;
    stub_log("SHGetFileInfo %s 0x%X -> %s", path ? path : "", flags, icon ? "icon" : "none");
    if (!icon || !info) return 0;
    info[0] = icon;
    return 1;
}
