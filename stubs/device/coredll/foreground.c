/* Stand-in for coredll.dll's GetForegroundWindow and GetWindow (015 SIPHelper). The stand-in
 * device runs no shell: the foreground window is the device setting ForegroundWindow (the
 * program's own window on the device), and the windows related to one are Window.Child.<hwnd>
 * (GW_CHILD) and Window.Next.<hwnd> (GW_HWNDNEXT), hex, set where a run or a test plays them
 * (e.g. the SIP button found by FindWindow: Window.MS_SIPBUTTON, see windows.c). */
#include "../common/state.h"
#include <stdint.h>
#include <stdio.h>

#define GW_HWNDNEXT 2
#define GW_CHILD 5

intptr_t GetForegroundWindow(void)
{
    return (intptr_t)state_get_int("ForegroundWindow", 0);
}

intptr_t GetWindow(intptr_t hwnd, uint32_t cmd)
{
    char key[64];
    if (cmd != GW_CHILD && cmd != GW_HWNDNEXT) return 0;
    snprintf(key, sizeof key, "Window.%s.%lx", cmd == GW_CHILD ? "Child" : "Next", (long)hwnd);
    return (intptr_t)state_get_int(key, 0);
}
