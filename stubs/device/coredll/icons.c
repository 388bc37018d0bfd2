/* Stand-in for coredll.dll's icon and GDI calls that the CYVATRA agent (001, ExtractIconUtility) uses
 * to turn a program's icon into a bitmap: ExtractIconEx, GetIconInfo, DestroyIcon, GetDC / ReleaseDC,
 * CreateCompatibleDC / CreateCompatibleBitmap / SelectObject / DeleteObject / DeleteDC,
 * GetStockObject, FillRect, DrawIconEx, GetPixel. A program file's icon is a 16x16 image whose
 * colour comes from the file's bytes (so each program gets its own, the same every time), with a
 * dark frame; a file that is not there has no icon. A memory DC holds what was last drawn into it:
 * the brush colour FillRect painted, then the icon DrawIconEx put on it. */
#include "../common/state.h"
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <dlfcn.h>

#define ICON_BASE 0x5000
#define DC_SCREEN 0x5800
#define DC_BASE 0x5900
#define BITMAP_BASE 0x5A00
#define BRUSH_BASE 0x5B00
#define MAX_ICONS 256
#define MAX_DCS 16
#define ICON_SIZE 16

static uint32_t icons[MAX_ICONS];   /* 0x00BBGGRR | 1 << 24 while in use */
static void *images[MAX_ICONS];     /* the icon as a libgdiplus image, where SHGetFileInfo made one */
static struct { int used; uint32_t fill; int icon; } dcs[MAX_DCS];

static uint32_t colour_of(FILE *f)
{
    uint32_t h = 2166136261u;
    int c;
    while ((c = fgetc(f)) != EOF) h = (h ^ (uint32_t)c) * 16777619u;
    return h & 0xFFFFFF;
}

unsigned ExtractIconEx(const char *file, int index, intptr_t *large, intptr_t *small, unsigned count)
{
    char path[1024];
    FILE *f;
    int i;
    if (!file || index != 0 || count == 0) return 0;
    snprintf(path, sizeof path, "%s", file);
    for (char *p = path; *p; p++) if (*p == '\\') *p = '/';
    f = fopen(path, "rb");
    if (!f) { stub_log("ExtractIconEx %s: no icon", file); return 0; }
    for (i = 0; i < MAX_ICONS && icons[i]; i++) ;
    if (i == MAX_ICONS) { fclose(f); return 0; }
    icons[i] = colour_of(f) | 1u << 24;
    fclose(f);
    if (large) large[0] = ICON_BASE + i;
    if (small) small[0] = ICON_BASE + i;
    stub_log("ExtractIconEx %s: icon #%06X", file, icons[i] & 0xFFFFFF);
    return 1;
}

static int icon_slot(intptr_t h)
{
    int i = (int)(h - ICON_BASE);
    if (i >= 0 && i < MAX_ICONS && icons[i]) return i;
    for (i = 0; h && i < MAX_ICONS; i++)
        if (icons[i] && images[i] == (void *)h) return i;
    return -1;
}

/* SHGetFileInfo's icon: a program's handle must be one Icon.FromHandle takes, and under Mono an
 * HICON is a libgdiplus image, so the same icon is also drawn into one (0 when there is no file) */
intptr_t stub_file_icon(const char *file)
{
    typedef int (*create_t)(int, int, int, int, void *, void **);
    typedef int (*setpixel_t)(void *, int, int, uint32_t);
    static void *gdiplus;
    intptr_t large = 0;
    void *image = NULL;
    int i, x, y;
    if (!gdiplus) gdiplus = dlopen("libgdiplus.so.0", RTLD_LAZY);
    if (!gdiplus) gdiplus = dlopen("libgdiplus.so", RTLD_LAZY);
    if (!gdiplus || !ExtractIconEx(file, 0, &large, NULL, 1)) return 0;
    {   /* GDI+ may not be started yet in this process (the program has drawn nothing so far) */
        typedef int (*startup_t)(uintptr_t *, const void *, void *);
        struct { uint32_t version; void *callback; int noThread, noCodecs; } input = {1, NULL, 0, 0};
        static uintptr_t token;
        if (!token) ((startup_t)dlsym(gdiplus, "GdiplusStartup"))(&token, &input, NULL);
    }
    i = icon_slot(large);
    if (((create_t)dlsym(gdiplus, "GdipCreateBitmapFromScan0"))(ICON_SIZE, ICON_SIZE, 0, 0x26200A, NULL, &image) != 0) return 0;
    for (y = 0; y < ICON_SIZE; y++)
        for (x = 0; x < ICON_SIZE; x++) {
            uint32_t c = icons[i] & 0xFFFFFF;  /* 0x00BBGGRR */
            if (x == 0 || y == 0 || x == ICON_SIZE - 1 || y == ICON_SIZE - 1) c = (c >> 1) & 0x7F7F7F;
            ((setpixel_t)dlsym(gdiplus, "GdipBitmapSetPixel"))(image, x, y,
                0xFF000000u | (c & 0xFF) << 16 | (c & 0xFF00) | (c >> 16 & 0xFF));
        }
    images[i] = image;
    return (intptr_t)image;
}

/* ICONINFO: fIcon, xHotspot, yHotspot, hbmMask, hbmColor (the hotspot is the icon's centre) */
int GetIconInfo(intptr_t icon, int32_t *info)
{
    if (icon_slot(icon) < 0 || !info) return 0;
    info[0] = 1;
    info[1] = info[2] = ICON_SIZE / 2;
    return 1;
}

int DestroyIcon(intptr_t icon)
{
    int i = icon_slot(icon);
    if (i < 0) return 0;
    icons[i] = 0;
    images[i] = NULL;
    return 1;
}

intptr_t GetDC(intptr_t hwnd) { return DC_SCREEN; }
int ReleaseDC(intptr_t hwnd, intptr_t dc) { return dc == DC_SCREEN; }

intptr_t CreateCompatibleDC(intptr_t dc)
{
    for (int i = 0; i < MAX_DCS; i++)
        if (!dcs[i].used) { dcs[i].used = 1; dcs[i].fill = 0xFFFFFF; dcs[i].icon = -1; return DC_BASE + i; }
    return 0;
}

static int dc_slot(intptr_t h)
{
    int i = (int)(h - DC_BASE);
    return i >= 0 && i < MAX_DCS && dcs[i].used ? i : -1;
}

int DeleteDC(intptr_t dc)
{
    int i = dc_slot(dc);
    if (i < 0) return 0;
    dcs[i].used = 0;
    return 1;
}

intptr_t CreateCompatibleBitmap(intptr_t dc, int w, int h) { return BITMAP_BASE + 1; }
intptr_t SelectObject(intptr_t dc, intptr_t obj) { return obj == BITMAP_BASE + 1 ? BITMAP_BASE : BITMAP_BASE + 1; }
int DeleteObject(intptr_t obj) { return obj != 0; }

/* the stock brushes: WHITE, LTGRAY, GRAY, DKGRAY, BLACK */
intptr_t GetStockObject(int which) { return which >= 0 && which <= 4 ? BRUSH_BASE + which : 0; }

int FillRect(intptr_t dc, const int32_t *rect, intptr_t brush)
{
    static const uint32_t shade[] = {0xFFFFFF, 0xC0C0C0, 0x808080, 0x404040, 0x000000};
    int i = dc_slot(dc), b = (int)(brush - BRUSH_BASE);
    if (i < 0 || b < 0 || b > 4) return 0;
    dcs[i].fill = shade[b];
    dcs[i].icon = -1;
    return 1;
}

int DrawIconEx(intptr_t dc, int x, int y, intptr_t icon, int cx, int cy, unsigned step, intptr_t brush, unsigned flags)
{
    int i = dc_slot(dc), k = icon_slot(icon);
    if (i < 0 || k < 0) return 0;
    dcs[i].icon = k;
    return 1;
}

/* COLORREF 0x00BBGGRR of the pixel */
uint32_t GetPixel(intptr_t dc, int x, int y)
{
    int i = dc_slot(dc);
    uint32_t c;
    if (i < 0) return 0xFFFFFFFF;
    if (dcs[i].icon < 0 || !icons[dcs[i].icon] || x < 0 || y < 0 || x >= ICON_SIZE || y >= ICON_SIZE) return dcs[i].fill;
    c = icons[dcs[i].icon] & 0xFFFFFF;
    if (x == 0 || y == 0 || x == ICON_SIZE - 1 || y == ICON_SIZE - 1) c = (c >> 1) & 0x7F7F7F;
    return c;
}
