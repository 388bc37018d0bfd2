/* Stand-in for coredll.dll's event data (SetEventData / GetEventData: a DWORD a process attaches to a
 * named event for the one it wakes, e.g. the command code the CYVATRA agent (001) waits for on
 * CYVATRA_COMMAND_EVENT), kept in the device state as eventdata.<name> so another process (or a test:
 * `devctl set eventdata.<name> 9`, then `devctl set event.<name> 1`) can set it; and the agent's
 * small window calls: NKDbgPrintfW (debug output, logged), AllKeys, LoadCursor / SetCursor. */
#include "../common/state.h"
#include <stdint.h>
#include <stdio.h>

const char *stub_event_name(intptr_t h); /* events.c */

int SetEventData(intptr_t h, uint32_t data)
{
    char key[160];
    const char *name = stub_event_name(h);
    if (!name || !*name) return 0;
    snprintf(key, sizeof key, "eventdata.%s", name);
    state_set_int(key, (long)data);
    stub_log("SetEventData %s %u", name, data);
    return 1;
}

uint32_t GetEventData(intptr_t h)
{
    char key[160];
    const char *name = stub_event_name(h);
    if (!name || !*name) return 0;
    snprintf(key, sizeof key, "eventdata.%s", name);
    return (uint32_t)state_get_int(key, 0);
}

void NKDbgPrintfW(const char *text)
{
    stub_log("NKDbgPrintfW %s", text ? text : "");
}

/* the keyboard sends every key (Tab, Enter ...) to the program that asked */
int AllKeys(int all) { stub_log("AllKeys %d", all != 0); return 1; }

#define CURSOR_WAIT 0x1001
static intptr_t cursor;

intptr_t LoadCursor(intptr_t instance, intptr_t id) { return id == 32514 ? CURSOR_WAIT : 0; }
intptr_t LoadCursorW(intptr_t instance, intptr_t id) { return LoadCursor(instance, id); }

intptr_t SetCursor(intptr_t c)
{
    intptr_t old = cursor;
    cursor = c;
    stub_log("SetCursor %s", c == CURSOR_WAIT ? "wait" : c ? "other" : "none");
    return old;
}
