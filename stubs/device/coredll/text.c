/* Stand-in for coredll.dll's MultiByteToWideChar: the device's ANSI code page, one wide character
 * per byte (inLen -1: up to and with the terminating zero). outLen 0 asks for the size needed. */
#include <stdint.h>
#include <string.h>

int MultiByteToWideChar(uint32_t codePage, uint32_t flags, const unsigned char *in, int inLen, uint16_t *out, int outLen)
{
    int i;
    if (!in) return 0;
    if (inLen < 0) inLen = (int)strlen((const char *)in) + 1;
    if (outLen == 0) return inLen;
    if (!out || outLen < inLen) return 0;
    for (i = 0; i < inLen; i++) out[i] = in[i];
    return inLen;
}
