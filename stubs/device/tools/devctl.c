/* Stand-in device: devctl drives the stand-in from outside, as the device's own hardware would
 * (a key pressed, a barcode scanned): devctl get KEY | set KEY VALUE | reset PREFIX */
#include "../common/state.h"
#include <stdio.h>
#include <string.h>

int main(int argc, char **argv)
{
    char buf[8192];
    if (argc == 3 && !strcmp(argv[1], "get")) {
        if (!state_get(argv[2], buf, sizeof buf)) return 1;
        puts(buf);
        return 0;
    }
    if (argc == 4 && !strcmp(argv[1], "set")) { state_set(argv[2], argv[3]); return 0; }
    if (argc == 3 && !strcmp(argv[1], "reset")) { state_reset(argv[2]); return 0; }
    fprintf(stderr, "usage: devctl get KEY | set KEY VALUE | reset PREFIX\n");
    return 2;
}
