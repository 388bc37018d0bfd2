/* Stand-in for aygshell.dll's SHSipPreference: the soft input panel's state for a window,
 * SipVisible=1 after SIP_UP (0), 0 after SIP_DOWN (1) / SIP_FORCEDOWN (2). */
#include "../common/state.h"
#include <stdint.h>

int SHSipPreference(intptr_t hwnd, int state)
{
    stub_log("SHSipPreference 0x%lx %d", (long)hwnd, state);
    if (state < 0 || state > 2) return 0;
    state_set_int("SipVisible", state == 0);
    return 1;
}
