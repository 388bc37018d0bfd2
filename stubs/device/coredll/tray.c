/* Stand-in for coredll.dll's Shell_NotifyIcon, the taskbar's notification area (tray). The tray is
 * kept per (window, uID) as Windows does: NIM_ADD fails for an icon already there, NIM_MODIFY and
 * NIM_DELETE for one that is not. Each call is logged, with the icon it shows:
 *   Shell_NotifyIcon NIM_ADD hwnd=0x1000 uID=5000 icon=#RRGGBB -> 1
 * Under Mono an Icon's handle is its libgdiplus bitmap, so the icon is named by the colour of its
 * middle pixel (the suite's placeholder icons are one plain colour each); the tray now shown is
 * also in the device state, Tray.<hwnd>.<uID>=#RRGGBB. */
#define _GNU_SOURCE
#include "../common/state.h"
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <pthread.h>

#define NIM_ADD 0
#define NIM_MODIFY 1
#define NIM_DELETE 2
#define NIF_ICON 2
#define MAX_ICONS 64

/* NOTIFYICONDATA as the programs marshal it (only its first fields; cbSize is not trusted) */
struct notifyicondata {
    int32_t cbSize;
    intptr_t hWnd;
    uint32_t uID, uFlags, uCallbackMessage;
    intptr_t hIcon;
};

static struct { int used; intptr_t hwnd; uint32_t id; } icons[MAX_ICONS];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* "#RRGGBB" of the icon's middle pixel, read through the libgdiplus that Mono has loaded */
static void icon_name(intptr_t hIcon, char *out, size_t len)
{
    typedef int (*get_pixel_fn)(void *, int, int, uint32_t *);
    typedef int (*get_size_fn)(void *, uint32_t *);
    static void *gdip;
    get_pixel_fn get_pixel;
    get_size_fn get_width, get_height;
    uint32_t w = 0, h = 0, argb = 0;
    if (!hIcon) { snprintf(out, len, "none"); return; }
    if (!gdip) gdip = dlopen("libgdiplus.so.0", RTLD_LAZY | RTLD_NOLOAD);
    if (!gdip) gdip = dlopen("libgdiplus.so", RTLD_LAZY | RTLD_NOLOAD);
    get_pixel = gdip ? (get_pixel_fn)dlsym(gdip, "GdipBitmapGetPixel") : NULL;
    get_width = gdip ? (get_size_fn)dlsym(gdip, "GdipGetImageWidth") : NULL;
    get_height = gdip ? (get_size_fn)dlsym(gdip, "GdipGetImageHeight") : NULL;
    if (get_pixel && get_width && get_height && get_width((void *)hIcon, &w) == 0 && get_height((void *)hIcon, &h) == 0
        && get_pixel((void *)hIcon, (int)w / 2, (int)h / 2, &argb) == 0)
        snprintf(out, len, "#%06X", argb & 0xFFFFFF);
    else
        snprintf(out, len, "0x%lx", (long)hIcon);
}

static int find(intptr_t hwnd, uint32_t id)
{
    int i;
    for (i = 0; i < MAX_ICONS; i++) if (icons[i].used && icons[i].hwnd == hwnd && icons[i].id == id) return i;
    return -1;
}

int Shell_NotifyIcon(int message, const struct notifyicondata *nid)
{
    static const char *names[] = {"NIM_ADD", "NIM_MODIFY", "NIM_DELETE"};
    char icon[32], key[64];
    int i, ok = 0;
    if (!nid || message < NIM_ADD || message > NIM_DELETE) return 0;
    icon_name(nid->hIcon, icon, sizeof icon);
    snprintf(key, sizeof key, "Tray.0x%lx.%u", (long)nid->hWnd, nid->uID);
    pthread_mutex_lock(&lock);
    i = find(nid->hWnd, nid->uID);
    if (message == NIM_ADD && i < 0) {
        for (i = 0; i < MAX_ICONS && icons[i].used; i++) ;
        if (i < MAX_ICONS) {
            icons[i].used = 1; icons[i].hwnd = nid->hWnd; icons[i].id = nid->uID;
            state_set(key, (nid->uFlags & NIF_ICON) ? icon : "none");
            ok = 1;
        }
    } else if (message == NIM_MODIFY && i >= 0) {
        if (nid->uFlags & NIF_ICON) state_set(key, icon);
        ok = 1;
    } else if (message == NIM_DELETE && i >= 0) {
        icons[i].used = 0;
        state_reset(key);
        ok = 1;
    }
    pthread_mutex_unlock(&lock);
    if (message == NIM_DELETE)
        stub_log("Shell_NotifyIcon %s hwnd=0x%lx uID=%u -> %d", names[message], (long)nid->hWnd, nid->uID, ok);
    else
        stub_log("Shell_NotifyIcon %s hwnd=0x%lx uID=%u icon=%s -> %d", names[message], (long)nid->hWnd, nid->uID, icon, ok);
    return ok;
}
int Shell_NotifyIconW(int message, const struct notifyicondata *nid) { return Shell_NotifyIcon(message, nid); }
