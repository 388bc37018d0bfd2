/* Stand-in for coredll.dll's shell icon call SHGetFileInfo: the stand-in device's files carry no
 * shell icon, so it answers "no icon" (0) and never a made-up handle. */
#include "../common/state.h"
#include <stdint.h>

intptr_t SHGetFileInfo(const char *path, uint32_t attributes, void *info, uint32_t size, uint32_t flags)
{
    stub_log("SHGetFileInfo %s 0x%X", path ? path : "", flags);
    return 0;
}
