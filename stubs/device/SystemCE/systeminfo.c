/* Stand-in for the device's SystemCE.dll (and SystemMobile.dll): the device-identity calls of
 * SystemInformation (017) beyond GetSysInfo and GetDeviceIdItemNum: the HAL UUID and the memory /
 * Bluetooth information (OTHERINFO), from the device's settings. */
#include "../common/state.h"
#include <stdio.h>
#include <string.h>

/* GUID as the CLR lays it out: Data1 (4), Data2 (2), Data3 (2) little-endian, then 8 bytes */
int GetHALUUID(unsigned char *guid)
{
    char buf[64];
    unsigned d1, d2, d3, b[8];
    int i;
    if (!guid) return 1;
    state_get("HALUUID", buf, sizeof buf);
    if (sscanf(buf, "%8x-%4x-%4x-%2x%2x-%2x%2x%2x%2x%2x%2x", &d1, &d2, &d3,
               &b[0], &b[1], &b[2], &b[3], &b[4], &b[5], &b[6], &b[7]) != 11) return 1;
    for (i = 0; i < 4; i++) guid[i] = (unsigned char)(d1 >> (8 * i));
    guid[4] = d2 & 0xff; guid[5] = d2 >> 8;
    guid[6] = d3 & 0xff; guid[7] = d3 >> 8;
    for (i = 0; i < 8; i++) guid[8 + i] = (unsigned char)b[i];
    return 0;
}

/* OTHERINFO: FlashSize, RAMSize, BTVersion, 16 ASCII bytes each */
int GetOtherInfo(char *info)
{
    static const char *keys[] = {"FlashSize", "RAMSize", "BTVersion"};
    char buf[64];
    int i;
    if (!info) return 1;
    for (i = 0; i < 3; i++) {
        memset(info + 16 * i, 0, 16);
        state_get(keys[i], buf, sizeof buf);
        strncpy(info + 16 * i, buf, 16);
    }
    return 0;
}
