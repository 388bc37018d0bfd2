/* Stand-in for coredll.dll's file version API (GetFileVersionInfoSize, GetFileVersionInfo,
 * VerQueryValue). A file of the device (a device path such as \Windows\x.dll is the machine's
 * /Windows/x.dll, names matched without case as MONO_IOMAP does) has a version resource when the
 * device's settings keep one for its name: FileVersion.<name in lower case>=a.b.c.d. A file that
 * doesn't exist, or that has no version kept, has no version resource (size 0). */
#include "../common/state.h"
#include <ctype.h>
#include <dirent.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>

/* VS_VERSIONINFO: wLength, wValueLength, wType, L"VS_VERSION_INFO", padding, VS_FIXEDFILEINFO */
#define FIXED_OFFSET 40
#define FIXED_SIZE 52
#define BLOCK_SIZE (FIXED_OFFSET + FIXED_SIZE)

/* the machine path of a device path, each part matched without case; 0 when there is no such file
 * (also rapi.c's wceload) */
int host_path(const char *device, char *out, size_t len)
{
    char part[256];
    const char *p = device;
    struct stat st;
    strcpy(out, "");
    while (*p) {
        size_t n = 0, used = strlen(out);
        DIR *d;
        struct dirent *e;
        while (*p == '\\' || *p == '/') p++;
        while (*p && *p != '\\' && *p != '/' && n < sizeof part - 1) part[n++] = *p++;
        part[n] = 0;
        if (!n) break;
        d = opendir(used ? out : "/");
        if (!d) return 0;
        while ((e = readdir(d)) && strcasecmp(e->d_name, part)) ;
        if (!e) { closedir(d); return 0; }
        if (used + 1 + strlen(e->d_name) + 1 > len) { closedir(d); return 0; }
        strcat(out, "/");
        strcat(out, e->d_name);
        closedir(d);
    }
    return out[0] && stat(out, &st) == 0 && S_ISREG(st.st_mode);
}

/* the version kept for the file; 0 when the file doesn't exist or has none */
static int file_version(const char *device, unsigned v[4])
{
    char path[1024], key[300], value[64];
    const char *name;
    size_t i;
    if (!device || !host_path(device, path, sizeof path)) return 0;
    name = strrchr(path, '/') + 1;
    snprintf(key, sizeof key, "FileVersion.%s", name);
    for (i = strlen("FileVersion."); key[i]; i++) key[i] = (char)tolower((unsigned char)key[i]);
    if (!state_get(key, value, sizeof value)) return 0;
    return sscanf(value, "%u.%u.%u.%u", &v[0], &v[1], &v[2], &v[3]) == 4;
}

int GetFileVersionInfoSize(const char *file, intptr_t *handle)
{
    unsigned v[4];
    if (handle) *handle = 0;
    return file_version(file, v) ? BLOCK_SIZE : 0;
}

int GetFileVersionInfo(const char *file, intptr_t handle, uint32_t len, void *data)
{
    static const char key[] = "VS_VERSION_INFO";
    unsigned v[4];
    const char *ext;
    uint8_t *b = data;
    uint32_t *f;
    size_t i;
    if (!data || len < BLOCK_SIZE || !file_version(file, v)) return 0;
    memset(b, 0, BLOCK_SIZE);
    *(uint16_t *)b = BLOCK_SIZE;
    *(uint16_t *)(b + 2) = FIXED_SIZE;
    for (i = 0; i < sizeof key - 1; i++) *(uint16_t *)(b + 6 + 2 * i) = (uint16_t)key[i];
    f = (uint32_t *)(b + FIXED_OFFSET);
    f[0] = 0xFEEF04BD;                    /* dwSignature */
    f[1] = 0x00010000;                    /* dwStrucVersion */
    f[2] = f[4] = (v[0] << 16) | v[1];    /* dwFileVersionMS, dwProductVersionMS */
    f[3] = f[5] = (v[2] << 16) | v[3];    /* dwFileVersionLS, dwProductVersionLS */
    f[6] = 0x3F;                          /* dwFileFlagsMask */
    f[8] = 0x00050000;                    /* dwFileOS: VOS_WINCE */
    ext = strrchr(file, '.');
    f[9] = (ext && !strcasecmp(ext, ".exe")) ? 1 : 2; /* dwFileType: VFT_APP / VFT_DLL */
    return 1;
}

/* only the root block ("\") is kept: the VS_FIXEDFILEINFO */
int VerQueryValue(const void *block, const char *subBlock, void **buffer, uint32_t *len)
{
    const uint8_t *b = block;
    if (buffer) *buffer = NULL;
    if (len) *len = 0;
    if (!b || !subBlock || strcmp(subBlock, "\\") || *(const uint32_t *)(b + FIXED_OFFSET) != 0xFEEF04BD) return 0;
    if (buffer) *buffer = (void *)(b + FIXED_OFFSET);
    if (len) *len = FIXED_SIZE;
    return 1;
}
