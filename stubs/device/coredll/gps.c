/* Stand-in for the device's GPS intermediate driver (GPD1:), which a program opens with CreateFile
 * and reads NMEA sentences from with ReadFile. The receiver's output is the device state key
 * GpsNmea: one or more sentences separated by spaces (a test or devctl sets it, as the receiver
 * would produce them); each read waits the receiver's half-second cadence and returns them as CRLF
 * lines. Without GpsNmea the receiver sends nothing (no fix, no antenna) and a read returns 0 bytes. */
#include "../common/state.h"
#include <stdint.h>
#include <string.h>
#include <unistd.h>

int read_GPD(const char *dev, void *buf, uint32_t len, uint32_t *done)
{
    char nmea[4096];
    uint32_t n = 0;
    const char *p;
    usleep(500 * 1000);
    if (state_get("GpsNmea", nmea, sizeof nmea)) {
        for (p = nmea; *p && n + 2 < len; p++) {
            if (*p == ' ') {
                ((char *)buf)[n++] = '\r';
                ((char *)buf)[n++] = '\n';
            } else {
                ((char *)buf)[n++] = *p;
            }
        }
        if (n && n + 2 <= len) {
            ((char *)buf)[n++] = '\r';
            ((char *)buf)[n++] = '\n';
        }
    }
    if (done) *done = n;
    return 1;
}
