/* Stand-in for the device's USB function controller driver (UFN1:): IOCTL_UFN_CHANGE_CURRENT_CLIENT
 * switches the USB client (Serial_Class, Mass_Storage_Class, RNDIS); the client now loaded is kept
 * as UsbClient in the device state. */
#include "../common/state.h"
#include <stdint.h>
#include <string.h>

#define IOCTL_UFN_CHANGE_CURRENT_CLIENT 0x00220010

int ioctl_UFN(const char *dev, uint32_t code, void *in, uint32_t inSize, void *out, uint32_t outSize, uint32_t *returned)
{
    char name[129];
    if (code != IOCTL_UFN_CHANGE_CURRENT_CLIENT || !in || inSize < 1) return 0;
    memset(name, 0, sizeof name);
    memcpy(name, in, inSize < 128 ? inSize : 128);
    stub_log("UFN change client %s", name);
    state_set("UsbClient", name);
    return 1;
}
