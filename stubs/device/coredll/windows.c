/* Stand-in for coredll.dll's window calls FindWindow, GetWindowLong/SetWindowLong and
 * CallWindowProc. The stand-in device runs no other program, so FindWindow finds a window only
 * where the device state names one (Window.<title>=<hwnd>, e.g. `devctl set Window.GPRS-Connect
 * 0x5001` plays that program being open). SetWindowLong keeps the values per window; a window
 * procedure set with GWL_WNDPROC (a program subclassing its form) is what SendMessage/PostMessage
 * (core.c) call for that window, so another program's message reaches it. */
#include "../common/state.h"
#include <stdint.h>
#include <stdio.h>
#include <pthread.h>

#define GWL_WNDPROC (-4)
#define MAX_LONGS 128

typedef intptr_t (*wndproc_t)(intptr_t hwnd, uint32_t msg, intptr_t wparam, intptr_t lparam);

static struct { int used, index; intptr_t hwnd, value; } longs[MAX_LONGS];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

intptr_t FindWindow(const char *className, const char *title)
{
    char key[200];
    intptr_t h = 0;
    if (title) {
        snprintf(key, sizeof key, "Window.%s", title);
        h = (intptr_t)state_get_int(key, 0);
    }
    stub_log("FindWindow %s -> 0x%lx", title ? title : className ? className : "", (long)h);
    return h;
}

intptr_t FindWindowW(const uint16_t *className, const uint16_t *title)
{
    char c[128] = "", t[128] = "";
    if (className) wcs16_to_utf8(className, c, sizeof c);
    if (title) wcs16_to_utf8(title, t, sizeof t);
    return FindWindow(className ? c : NULL, title ? t : NULL);
}

static int find(intptr_t hwnd, int index)
{
    int i;
    for (i = 0; i < MAX_LONGS; i++)
        if (longs[i].used && longs[i].hwnd == hwnd && longs[i].index == index) return i;
    return -1;
}

intptr_t GetWindowLong(intptr_t hwnd, int index)
{
    int i;
    intptr_t v;
    pthread_mutex_lock(&lock);
    i = find(hwnd, index);
    v = i < 0 ? 0 : longs[i].value;
    pthread_mutex_unlock(&lock);
    return v;
}

intptr_t SetWindowLong(intptr_t hwnd, int index, intptr_t value)
{
    int i;
    intptr_t old = 0;
    pthread_mutex_lock(&lock);
    i = find(hwnd, index);
    if (i < 0) for (i = 0; i < MAX_LONGS && longs[i].used; i++) ;
    if (i < MAX_LONGS) {
        old = longs[i].used ? longs[i].value : 0;
        longs[i].used = 1; longs[i].hwnd = hwnd; longs[i].index = index; longs[i].value = value;
    }
    pthread_mutex_unlock(&lock);
    stub_log("SetWindowLong 0x%lx %d", (long)hwnd, index);
    return old;
}
intptr_t GetWindowLongW(intptr_t hwnd, int index) { return GetWindowLong(hwnd, index); }
intptr_t SetWindowLongW(intptr_t hwnd, int index, intptr_t value) { return SetWindowLong(hwnd, index, value); }

/* the procedure a program set for its window (used by SendMessage/PostMessage) */
wndproc_t stub_subclass_proc(intptr_t hwnd)
{
    return (wndproc_t)GetWindowLong(hwnd, GWL_WNDPROC);
}

/* the procedure a subclass passes messages on to; a window's own procedure is not the stand-in's */
intptr_t CallWindowProc(intptr_t proc, intptr_t hwnd, uint32_t msg, intptr_t wparam, intptr_t lparam)
{
    return proc ? ((wndproc_t)proc)(hwnd, msg, wparam, lparam) : 0;
}
intptr_t CallWindowProcW(intptr_t proc, intptr_t hwnd, uint32_t msg, intptr_t wparam, intptr_t lparam)
{
    return CallWindowProc(proc, hwnd, msg, wparam, lparam);
}
