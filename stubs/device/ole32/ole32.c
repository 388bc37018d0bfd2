/* Stand-in for the device's ole32.dll: CLSIDFromString parses "{xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}". */
#include <stdint.h>
#include <stdio.h>

int CLSIDFromString(const uint16_t *text, uint32_t *guid)
{
    char s[40];
    unsigned int d1, d2, d3, b[8];
    int i;
    for (i = 0; i < 39 && text && text[i]; i++) s[i] = (char)text[i];
    s[i] = 0;
    if (sscanf(s, "{%8x-%4x-%4x-%2x%2x-%2x%2x%2x%2x%2x%2x}", &d1, &d2, &d3,
               &b[0], &b[1], &b[2], &b[3], &b[4], &b[5], &b[6], &b[7]) != 11)
        return (int)0x800401F3; /* CO_E_CLASSSTRING */
    guid[0] = d1; guid[1] = d2; guid[2] = d3;
    for (i = 0; i < 8; i++) ((uint8_t *)&guid[3])[i] = (uint8_t)b[i];
    return 0;
}
