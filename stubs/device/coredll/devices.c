/* Stand-in for coredll.dll's device manager and stream-driver calls (FindFirstDevice, CreateFile,
 * DeviceIoControl, ReadFile, CloseHandle). A device name such as "UFN1:" opens a handle; DeviceIoControl on it
 * goes to the function ioctl_<prefix> (ioctl_UFN, ioctl_KBD ...) of the stand-in that plays that
 * driver, found by name, so each driver lives in its own file. Other names are real files. */
#define _GNU_SOURCE
#include "../common/state.h"
#include <dlfcn.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>
#include <pthread.h>

#define INVALID_HANDLE ((intptr_t)-1)
#define HANDLE_BASE 0x2000
#define MAX_HANDLES 64

typedef int (*ioctl_fn)(const char *dev, uint32_t code, void *in, uint32_t inSize, void *out, uint32_t outSize, uint32_t *returned);

static struct { int used; char name[64]; int fd; } handles[MAX_HANDLES];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static intptr_t new_handle(const char *name, int fd)
{
    int i;
    pthread_mutex_lock(&lock);
    for (i = 0; i < MAX_HANDLES && handles[i].used; i++) ;
    if (i < MAX_HANDLES) {
        handles[i].used = 1;
        handles[i].fd = fd;
        strncpy(handles[i].name, name, sizeof handles[i].name - 1);
        handles[i].name[sizeof handles[i].name - 1] = 0;
    }
    pthread_mutex_unlock(&lock);
    return i < MAX_HANDLES ? HANDLE_BASE + i : INVALID_HANDLE;
}

static int slot(intptr_t h)
{
    int i = (int)(h - HANDLE_BASE);
    return (i >= 0 && i < MAX_HANDLES && handles[i].used) ? i : -1;
}

/* the name of the device behind a handle, for the other stand-in files */
const char *stub_handle_name(intptr_t h)
{
    int i = slot(h);
    return i < 0 ? NULL : handles[i].name;
}

/* DEVMGR_DEVICE_INFORMATION as Mono marshals it (strings as 8-bit characters) */
struct devmgr_info {
    uint32_t dwSize;
    intptr_t hDevice, hParentDevice;
    char szLegacyName[6], szDeviceKey[260], szDeviceName[260], szBusName[260];
};

/* the only device searched for is the USB function controller (DeviceSearchByGuid) */
intptr_t FindFirstDevice(int searchType, void *param, struct devmgr_info *info)
{
    char bus[64];
    stub_log("FindFirstDevice %d", searchType);
    if (!info || !state_get("UsbFnBusName", bus, sizeof bus)) return INVALID_HANDLE;
    strncpy(info->szBusName, bus, sizeof info->szBusName - 1);
    memcpy(info->szLegacyName, "UFN1:", 6);
    strncpy(info->szDeviceKey, "Drivers\\BuiltIn\\UsbFn", sizeof info->szDeviceKey - 1);
    return new_handle("search", -1);
}

int FindClose(intptr_t h)
{
    int i = slot(h);
    if (i < 0) return 0;
    handles[i].used = 0;
    return 1;
}

intptr_t CreateFile(const char *name, uint32_t access, uint32_t share, void *sec, uint32_t disposition, uint32_t flags, intptr_t tmpl)
{
    size_t n = name ? strlen(name) : 0;
    int fd, oflags;
    if (!n) return INVALID_HANDLE;
    if (name[n - 1] == ':') {
        stub_log("CreateFile %s", name);
        return new_handle(name, -1);
    }
    oflags = (access & 0x40000000) ? ((access & 0x80000000) ? O_RDWR : O_WRONLY) : O_RDONLY;
    if (disposition == 1 || disposition == 2 || disposition == 4) oflags |= O_CREAT; /* CREATE_NEW, CREATE_ALWAYS, OPEN_ALWAYS */
    if (disposition == 2 || disposition == 5) oflags |= O_TRUNC;
    fd = open(name, oflags, 0666);
    return fd < 0 ? INVALID_HANDLE : new_handle(name, fd);
}
intptr_t CreateFileW(const char *name, uint32_t access, uint32_t share, void *sec, uint32_t disposition, uint32_t flags, intptr_t tmpl)
{
    return CreateFile(name, access, share, sec, disposition, flags, tmpl);
}

/* this library, where the drivers' ioctl_ functions live (Mono loads it with local symbols) */
static void *self_library(void)
{
    static void *self;
    Dl_info info;
    if (!self && dladdr((void *)self_library, &info)) self = dlopen(info.dli_fname, RTLD_LAZY | RTLD_NOLOAD);
    return self;
}

int DeviceIoControl(intptr_t h, uint32_t code, void *in, uint32_t inSize, void *out, uint32_t outSize, uint32_t *returned, void *overlapped)
{
    int i = slot(h);
    char fn[32];
    ioctl_fn f;
    stub_log("DeviceIoControl %s 0x%08X", i < 0 ? "?" : handles[i].name, code);
    if (i < 0) return 0;
    snprintf(fn, sizeof fn, "ioctl_%.3s", handles[i].name);
    f = (ioctl_fn)dlsym(self_library(), fn);
    if (!f) return 0;
    return f(handles[i].name, code, in, inSize, out, outSize, returned);
}

typedef int (*read_fn)(const char *dev, void *buf, uint32_t len, uint32_t *done);

/* ReadFile: a real file is read; a driver's read goes to read_<prefix> of its stand-in (read_GPD) */
int ReadFile(intptr_t h, void *buf, uint32_t len, uint32_t *done, void *overlapped)
{
    int i = slot(h);
    char fn[32];
    read_fn f;
    ssize_t n;
    if (done) *done = 0;
    if (i < 0 || !buf) return 0;
    if (handles[i].fd >= 0) {
        n = read(handles[i].fd, buf, len);
        if (n < 0) return 0;
        if (done) *done = (uint32_t)n;
        return 1;
    }
    snprintf(fn, sizeof fn, "read_%.3s", handles[i].name);
    f = (read_fn)dlsym(self_library(), fn);
    return f ? f(handles[i].name, buf, len, done) : 0;
}

int stub_event_close(intptr_t h); /* events.c: event handles */

int CloseHandle(intptr_t h)
{
    int i = slot(h);
    if (i < 0) return stub_event_close(h);
    if (handles[i].fd >= 0) close(handles[i].fd);
    handles[i].used = 0;
    return 1;
}
