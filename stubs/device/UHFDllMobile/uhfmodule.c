/* Stand-in for the device's UHFDllMobile.dll (the UHF RFID module's library): the module's version
 * string ("version||details"), from the device's settings; no UhfModuleVersion = no module. */
#include "../common/state.h"
#include <string.h>

int GetModuleVersion(char *buf, int bufSize, int *outLen)
{
    char v[256];
    int n;
    if (!state_get("UhfModuleVersion", v, sizeof v) || !v[0] || !buf || bufSize <= 0) return 1;
    n = (int)strlen(v);
    if (n > bufSize) n = bufSize;
    memcpy(buf, v, n);
    if (outLen) *outLen = n;
    return 0;
}
