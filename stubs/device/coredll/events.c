/* Stand-in for coredll.dll's event calls: CreateEvent, OpenEvent, EventModify (SetEvent, ResetEvent,
 * PulseEvent), WaitForSingleObject, WaitForMultipleObjects and CloseHandle for event handles.
 * A named event is shared by every process of the stand-in device through the device state: the
 * key event.<name> is 1 while the event is signalled, so a run or a test plays the driver that
 * signals it with `./run.sh devctl set event.<name> 1`. A waiter polls the key; an auto-reset event
 * is cleared (0) by the wait it releases. Unnamed events live in this process only.
 * Event handles are EVENT_BASE + slot, apart from devices.c's handles (its CloseHandle passes them
 * on to stub_event_close). */
#include "../common/state.h"
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <time.h>
#include <pthread.h>

#define EVENT_BASE 0x3000
#define MAX_EVENTS 64
#define EVENT_PULSE 1
#define EVENT_RESET 2
#define EVENT_SET 3
#define WAIT_OBJECT_0 0
#define WAIT_TIMEOUT 0x102
#define WAIT_FAILED 0xFFFFFFFFu
#define INFINITE 0xFFFFFFFFu
#define POLL_MS 20

static struct { int used, manual, signalled; char name[128]; } events[MAX_EVENTS];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static int slot(intptr_t h)
{
    int i = (int)(h - EVENT_BASE);
    return (i >= 0 && i < MAX_EVENTS && events[i].used) ? i : -1;
}

static void key_of(int i, char *key, size_t len) { snprintf(key, len, "event.%s", events[i].name); }

static void set_signalled(int i, int on)
{
    char key[160];
    if (!events[i].name[0]) { events[i].signalled = on; return; }
    key_of(i, key, sizeof key);
    state_set(key, on ? "1" : "0");
}

/* 1 when the event is signalled; an auto-reset event is cleared by the caller that sees it */
static int take(int i)
{
    char key[160];
    int on;
    pthread_mutex_lock(&lock);
    if (!events[i].name[0]) on = events[i].signalled;
    else { key_of(i, key, sizeof key); on = state_get_int(key, 0) != 0; }
    if (on && !events[i].manual) set_signalled(i, 0);
    pthread_mutex_unlock(&lock);
    return on;
}

static intptr_t new_event(const char *name, int manual, int initial, int open_only)
{
    int i;
    pthread_mutex_lock(&lock);
    for (i = 0; i < MAX_EVENTS && events[i].used; i++) ;
    if (i == MAX_EVENTS) { pthread_mutex_unlock(&lock); return 0; }
    events[i].used = 1;
    events[i].manual = manual;
    events[i].signalled = 0;
    snprintf(events[i].name, sizeof events[i].name, "%s", name ? name : "");
    if (initial && !open_only) set_signalled(i, 1);
    pthread_mutex_unlock(&lock);
    stub_log("%s %s", open_only ? "OpenEvent" : "CreateEvent", name && *name ? name : "(unnamed)");
    return EVENT_BASE + i;
}

intptr_t CreateEvent(void *attributes, int manualReset, int initialState, const char *name)
{
    return new_event(name, manualReset, initialState, 0);
}

intptr_t CreateEventW(void *attributes, int manualReset, int initialState, const uint16_t *name)
{
    char buf[128];
    buf[0] = 0;
    if (name) wcs16_to_utf8(name, buf, sizeof buf);
    return new_event(buf, manualReset, initialState, 0);
}

intptr_t OpenEvent(uint32_t access, int inherit, const char *name)
{
    return name && *name ? new_event(name, 0, 0, 1) : 0;
}

intptr_t OpenEventW(uint32_t access, int inherit, const uint16_t *name)
{
    char buf[128];
    if (!name) return 0;
    wcs16_to_utf8(name, buf, sizeof buf);
    return OpenEvent(access, inherit, buf);
}

int EventModify(intptr_t h, uint32_t func)
{
    int i = slot(h);
    if (i < 0) return 0;
    stub_log("EventModify %s %s", events[i].name[0] ? events[i].name : "(unnamed)",
             func == EVENT_SET ? "SET" : func == EVENT_RESET ? "RESET" : func == EVENT_PULSE ? "PULSE" : "?");
    pthread_mutex_lock(&lock);
    if (func == EVENT_SET) set_signalled(i, 1);
    else if (func == EVENT_RESET) set_signalled(i, 0);
    pthread_mutex_unlock(&lock);
    if (func == EVENT_PULSE) {
        /* releases a waiter polling now, then resets */
        struct timespec t = {0, 2 * POLL_MS * 1000000L};
        pthread_mutex_lock(&lock); set_signalled(i, 1); pthread_mutex_unlock(&lock);
        nanosleep(&t, NULL);
        pthread_mutex_lock(&lock); set_signalled(i, 0); pthread_mutex_unlock(&lock);
    }
    return func >= EVENT_PULSE && func <= EVENT_SET;
}

int SetEvent(intptr_t h) { return EventModify(h, EVENT_SET); }
int ResetEvent(intptr_t h) { return EventModify(h, EVENT_RESET); }
int PulseEvent(intptr_t h) { return EventModify(h, EVENT_PULSE); }

uint32_t WaitForMultipleObjects(uint32_t count, const intptr_t *handles, int waitAll, uint32_t ms)
{
    uint32_t waited = 0, k;
    struct timespec t = {0, POLL_MS * 1000000L};
    if (!handles || count == 0 || count > MAX_EVENTS) return WAIT_FAILED;
    for (k = 0; k < count; k++) if (slot(handles[k]) < 0) return WAIT_FAILED;
    for (;;) {
        if (waitAll) {
            int all = 1;
            for (k = 0; k < count && all; k++) {
                char key[160];
                int i = slot(handles[k]);
                if (!events[i].name[0]) all = events[i].signalled;
                else { key_of(i, key, sizeof key); all = state_get_int(key, 0) != 0; }
            }
            if (all) {
                for (k = 0; k < count; k++) take(slot(handles[k]));
                stub_log("WaitForMultipleObjects all signalled");
                return WAIT_OBJECT_0;
            }
        } else {
            for (k = 0; k < count; k++) {
                int i = slot(handles[k]);
                if (take(i)) {
                    stub_log("Wait %s signalled", events[i].name[0] ? events[i].name : "(unnamed)");
                    return WAIT_OBJECT_0 + k;
                }
            }
        }
        if (ms != INFINITE && waited >= ms) return WAIT_TIMEOUT;
        nanosleep(&t, NULL);
        waited += POLL_MS;
    }
}

uint32_t WaitForSingleObject(intptr_t h, uint32_t ms)
{
    return WaitForMultipleObjects(1, &h, 0, ms);
}

/* CloseHandle (devices.c) for a handle that is not one of its own */
int stub_event_close(intptr_t h)
{
    int i = slot(h);
    if (i < 0) return 0;
    pthread_mutex_lock(&lock);
    events[i].used = 0;
    pthread_mutex_unlock(&lock);
    return 1;
}

/* the name of an event handle ("" for an unnamed one, NULL for no event): eventdata.c keeps the
 * data of named events under it */
const char *stub_event_name(intptr_t h)
{
    int i = slot(h);
    return i < 0 ? NULL : events[i].name;
}
