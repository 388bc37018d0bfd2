/* Stand-in for UncompressNB0.dll, the PC library the front end (002 MobileDeployment) unpacks a
 * CP55/9200 OS image (.nb0) with. The stand-in's image is a tar archive of the image's files
 * (NK_core*.img, the .mlf list ...): CheckMD5 checks the package (every header's checksum) and that
 * the destination folder exists, GetCount gives the number of files, Extract(package, i, folder,
 * name) writes file i into the folder and its full path into name (returns 1), Uncompress writes
 * them all (returns their number). Paths arrive as the host's bytes (NUL-terminated); every call is
 * logged in the device log. */
#include "../common/state.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define BLOCK 512

/* the header of entry `index` (files only): its name, size and data offset; 0 when there is none */
static int find_entry(FILE *f, int index, char *name, size_t nlen, long *size, long *offset, int *count)
{
    unsigned char h[BLOCK];
    long pos = 0;
    int n = 0;
    while (fseek(f, pos, SEEK_SET) == 0 && fread(h, 1, BLOCK, f) == BLOCK && h[0]) {
        unsigned sum = 0, stored = (unsigned)strtoul((char *)h + 148, NULL, 8);
        long len = strtol((char *)h + 124, NULL, 8);
        int i;
        for (i = 0; i < BLOCK; i++) sum += (i >= 148 && i < 156) ? ' ' : h[i];
        if (sum != stored) return -1;
        if (h[156] == '0' || h[156] == 0) {
            if (n == index) {
                snprintf(name, nlen, "%.100s", (char *)h);
                *size = len;
                *offset = pos + BLOCK;
                return 1;
            }
            n++;
        }
        pos += BLOCK + (len + BLOCK - 1) / BLOCK * BLOCK;
    }
    if (count) *count = n;
    return 0;
}

int GetCount(const char *package)
{
    FILE *f = fopen(package, "rb");
    char name[128];
    long size, offset;
    int count = 0;
    if (!f) return 0;
    if (find_entry(f, -1, name, sizeof name, &size, &offset, &count) < 0) count = 0;
    fclose(f);
    stub_log("UncompressNB0 GetCount %s %d", package, count);
    return count;
}

int CheckMD5(const char *package, const char *folder)
{
    FILE *f = fopen(package, "rb");
    struct stat st;
    char name[128];
    long size, offset;
    int count = 0, ok;
    if (!f) return 0;
    ok = find_entry(f, -1, name, sizeof name, &size, &offset, &count) == 0 && count > 0 &&
         stat(folder, &st) == 0 && S_ISDIR(st.st_mode);
    fclose(f);
    stub_log("UncompressNB0 CheckMD5 %s %d", package, ok);
    return ok;
}

int Extract(const char *package, int index, const char *folder, char *filename)
{
    FILE *f = fopen(package, "rb"), *out;
    char name[128], path[1024], buf[BLOCK];
    const char *base;
    long size, offset;
    if (!f) return 0;
    if (find_entry(f, index, name, sizeof name, &size, &offset, NULL) != 1) { fclose(f); return 0; }
    base = strrchr(name, '/') ? strrchr(name, '/') + 1 : name;
    snprintf(path, sizeof path, "%s/%s", folder, base);
    out = fopen(path, "wb");
    fseek(f, offset, SEEK_SET);
    while (out && size > 0) {
        size_t n = fread(buf, 1, size < BLOCK ? (size_t)size : BLOCK, f);
        if (n == 0) break;
        fwrite(buf, 1, n, out);
        size -= (long)n;
    }
    fclose(f);
    if (!out) return 0;
    fclose(out);
    if (filename) snprintf(filename, 256, "%.255s", path);   /* the caller's name buffer holds 256 bytes */
    stub_log("UncompressNB0 Extract %s", path);
    return 1;
}

int Uncompress(const char *package, const char *folder)
{
    char name[1024];
    int i, count = GetCount(package);
    for (i = 0; i < count; i++)
        if (Extract(package, i, folder, name) != 1) return -1;
    return count;
}
