/* Stand-in for the device's keyboard driver (KBS1:, on other builds KBD1:): the status request
 * 0x00220848 answers 4 bytes whose byte 3 is the keypad lock (1 locked, 0 not), taken from the
 * device state Keypad.Lock (see SystemCE/keypad.c for the other key states). */
#include "../common/state.h"
#include <stdint.h>
#include <string.h>

#define IOCTL_KBD_STATUS 0x00220848

int ioctl_KBS(const char *dev, uint32_t code, void *in, uint32_t inSize, void *out, uint32_t outSize, uint32_t *returned)
{
    unsigned char reply[4] = {0, 0, 0, 0};
    if (code != IOCTL_KBD_STATUS || !out || outSize < 4) return 0;
    reply[3] = (unsigned char)state_get_int("Keypad.Lock", 0);
    memcpy(out, reply, 4);
    if (returned) *returned = 4;
    return 1;
}

int ioctl_KBD(const char *dev, uint32_t code, void *in, uint32_t inSize, void *out, uint32_t outSize, uint32_t *returned)
{
    return ioctl_KBS(dev, code, in, inSize, out, outSize, returned);
}
