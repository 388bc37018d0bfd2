/* Stand-in for the device's SystemCE.dll (and SystemMobile.dll, the Windows Mobile build of the
 * same API): the system information every program reads. */
#include "../common/state.h"
#include <string.h>

/* SYSINFO: 13 ASCII fields, 320 bytes */
static const struct { const char *key; int size; } sysinfo_fields[] = {
    {"DevDesc", 16}, {"DevCFG", 16}, {"SerialNum", 16}, {"SerialNumReadOnly", 16}, {"SerialNumPCBA", 16},
    {"Manufactory", 32}, {"ManuDate", 16}, {"OsVer", 32}, {"BootloaderVer", 32}, {"MicroPVer", 32},
    {"BTAddress", 32}, {"WiFiAddress", 32}, {"IMEI", 32},
};

int GetSysInfo(char *info)
{
    unsigned i;
    char buf[64];
    if (!info) return 1;
    for (i = 0; i < sizeof sysinfo_fields / sizeof sysinfo_fields[0]; i++) {
        memset(info, 0, sysinfo_fields[i].size);
        state_get(sysinfo_fields[i].key, buf, sizeof buf);
        strncpy(info, buf, sysinfo_fields[i].size);
        info += sysinfo_fields[i].size;
    }
    return 0;
}
