/* Stand-in for the device's coredll.dll: the calls every program makes (device code, processor,
 * OS version) and the window table behind the MessageWindow stand-in, so that a stand-in DLL can
 * send a program the messages the device would. */
#include "../common/state.h"
#include <stdint.h>
#include <string.h>
#include <stdlib.h>
#include <pthread.h>

#define FILE_DEVICE_HAL 0x0101
#define CTL(f) ((FILE_DEVICE_HAL << 16) | ((f) << 2))

/* the device's settings, as the MessageWindow stand-in (SystemSettings) reads them */
int DeviceSetting(const char *key, char *out, int len)
{
    return state_get(key, out, (size_t)len);
}

void DeviceSettingSet(const char *key, const char *value)
{
    stub_log("DeviceSettingSet %s=%s", key, value);
    state_set(key, value);
}

uint32_t KernelIoControl(uint32_t code, void *in, uint32_t inSize, void *out, uint32_t outSize, uint32_t *returned)
{
    char buf[256];
    stub_log("KernelIoControl 0x%08X", code);
    if (code == CTL(3111) || code == CTL(3095)) {
        /* the device code, UTF-16LE, 20 bytes whatever size the caller names */
        uint16_t w[16] = {0};
        state_get("DeviceCode", buf, sizeof buf);
        utf8_to_wcs16(buf, w, 11);
        if (!out) return 0;
        memcpy(out, w, 20);
        if (returned) *returned = 20;
        return 1;
    }
    if (code == CTL(25)) {
        /* PROCESSOR_INFO: processor name (UTF-16) at 84, clock speed in MHz at 572 */
        if (!out || outSize < 576) return 0;
        memset(out, 0, 576);
        state_get("ProcessorName", buf, sizeof buf);
        utf8_to_wcs16(buf, (uint16_t *)((char *)out + 84), 40);
        *(uint32_t *)((char *)out + 572) = (uint32_t)state_get_int("ProcessorMHz", 0);
        if (returned) *returned = 576;
        return 1;
    }
    return 0;
}

/* OSVERSIONINFO: size, major, minor, build, platform id; the CSD text is left as the caller set it */
int GetVersionEx(uint32_t *info)
{
    if (!info) return 0;
    info[1] = (uint32_t)state_get_int("OSMajor", 6);
    info[2] = (uint32_t)state_get_int("OSMinor", 0);
    info[3] = (uint32_t)state_get_int("OSBuild", 0);
    info[4] = (uint32_t)state_get_int("OSPlatformId", 3);
    return 1;
}
int GetVersionExW(uint32_t *info) { return GetVersionEx(info); }

/* windows: a program's MessageWindow registers its procedure; SendMessage/PostMessage reach it */
typedef intptr_t (*wndproc_t)(intptr_t hwnd, uint32_t msg, intptr_t wparam, intptr_t lparam);
#define MAX_WINDOWS 64
static wndproc_t windows[MAX_WINDOWS];
static pthread_mutex_t win_lock = PTHREAD_MUTEX_INITIALIZER;
#define HWND_BASE 0x1000

intptr_t StubRegisterWindow(wndproc_t proc)
{
    int i;
    pthread_mutex_lock(&win_lock);
    for (i = 0; i < MAX_WINDOWS && windows[i]; i++) ;
    if (i < MAX_WINDOWS) windows[i] = proc;
    pthread_mutex_unlock(&win_lock);
    return i < MAX_WINDOWS ? HWND_BASE + i : 0;
}

void StubUnregisterWindow(intptr_t hwnd)
{
    if (hwnd >= HWND_BASE && hwnd < HWND_BASE + MAX_WINDOWS) windows[hwnd - HWND_BASE] = NULL;
}

wndproc_t stub_subclass_proc(intptr_t hwnd); /* windows.c: a window a program subclassed */

static wndproc_t window_proc(intptr_t hwnd)
{
    if (hwnd >= HWND_BASE && hwnd < HWND_BASE + MAX_WINDOWS) return windows[hwnd - HWND_BASE];
    return stub_subclass_proc(hwnd);
}

/* HWND_BROADCAST (0xFFFF): every registered window of the process gets the message */
#define HWND_BROADCAST 0xFFFF
static int broadcast(uint32_t msg, intptr_t wparam, intptr_t lparam)
{
    wndproc_t procs[MAX_WINDOWS];
    int i;
    pthread_mutex_lock(&win_lock);
    memcpy(procs, windows, sizeof procs);
    pthread_mutex_unlock(&win_lock);
    stub_log("broadcast 0x%X %ld %ld", msg, (long)wparam, (long)lparam);
    for (i = 0; i < MAX_WINDOWS; i++) if (procs[i]) procs[i](HWND_BASE + i, msg, wparam, lparam);
    return 1;
}

intptr_t SendMessage(intptr_t hwnd, uint32_t msg, intptr_t wparam, intptr_t lparam)
{
    wndproc_t p = window_proc(hwnd);
    if (hwnd == HWND_BROADCAST) return broadcast(msg, wparam, lparam);
    stub_log("SendMessage 0x%lx 0x%X %ld %ld", (long)hwnd, msg, (long)wparam, (long)lparam);
    return p ? p(hwnd, msg, wparam, lparam) : 0;
}
intptr_t SendMessageW(intptr_t hwnd, uint32_t msg, intptr_t wparam, intptr_t lparam) { return SendMessage(hwnd, msg, wparam, lparam); }

/* the MessageWindow stand-in queues the message on its own thread, so posting is sending here */
int PostMessage(intptr_t hwnd, uint32_t msg, intptr_t wparam, intptr_t lparam)
{
    wndproc_t p = window_proc(hwnd);
    if (hwnd == HWND_BROADCAST) return broadcast(msg, wparam, lparam);
    stub_log("PostMessage 0x%lx 0x%X %ld %ld", (long)hwnd, msg, (long)wparam, (long)lparam);
    if (!p) return 0;
    p(hwnd, msg, wparam, lparam);
    return 1;
}
int PostMessageW(intptr_t hwnd, uint32_t msg, intptr_t wparam, intptr_t lparam) { return PostMessage(hwnd, msg, wparam, lparam); }
