/* Stand-in for cellcore.dll's extended TAPI call lineGetGeneralInfo (001's OQC_CSharp reads the
 * IMEI with it): the cellular line's manufacturer, model, revision and serial number (the IMEI)
 * written as a LINEGENERALINFO, from the same device settings that ril.dll's equipment info
 * serves; the device has no subscriber number. An open line (coredll's lineOpen) is needed. */
#include "../common/state.h"
#include <stdint.h>
#include <string.h>

#define LINEERR_INVALLINEHANDLE 0x8000002B
#define LINEERR_INVALPOINTER 0x80000035
#define LINEERR_STRUCTURETOOSMALL 0x8000004D
#define MAXLENGTH_EQUIPINFO 128

int stub_line_open(intptr_t hLine); /* coredll/tapi.c */

/* the fixed part; the strings (UTF-16, with their terminating zero) follow it */
struct linegeneralinfo {
    uint32_t dwTotalSize, dwNeededSize, dwUsedSize;
    uint32_t text[5][2]; /* size and offset: manufacturer, model, revision, serial number, subscriber number */
};

int32_t lineGetGeneralInfo(intptr_t hLine, struct linegeneralinfo *info)
{
    static const char *keys[] = {"RilManufacturer", "RilModel", "RilRevision", "RilSerialNumber"};
    char value[MAXLENGTH_EQUIPINFO];
    uint16_t wide[MAXLENGTH_EQUIPINFO];
    uint32_t size;
    int i;
    if (!stub_line_open(hLine)) return (int32_t)LINEERR_INVALLINEHANDLE;
    if (!info) return (int32_t)LINEERR_INVALPOINTER;
    if (info->dwTotalSize < sizeof *info) return (int32_t)LINEERR_STRUCTURETOOSMALL;
    memset(&info->dwNeededSize, 0, sizeof *info - sizeof info->dwTotalSize);
    info->dwNeededSize = info->dwUsedSize = sizeof *info;
    for (i = 0; i < 4; i++) {
        state_get(keys[i], value, sizeof value);
        if (!*value) continue;
        utf8_to_wcs16(value, wide, MAXLENGTH_EQUIPINFO);
        for (size = 0; wide[size]; size++) ;
        size = (size + 1) * sizeof *wide;
        info->dwNeededSize += size;
        if (info->dwUsedSize + size > info->dwTotalSize) continue; /* the caller asks again with dwNeededSize */
        info->text[i][0] = size;
        info->text[i][1] = info->dwUsedSize;
        memcpy((char *)info + info->dwUsedSize, wide, size);
        info->dwUsedSize += size;
    }
    stub_log("lineGetGeneralInfo %ld: serial number %s", (long)hLine, value);
    return 0;
}
