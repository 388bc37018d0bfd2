/* Stand-in for the coredll.dll calls of the settings agent (021 RAPI_EXE) and the forms that go
 * full screen (FullScreenClass, 021/027): ShowWindow (the taskbar hidden or shown: Window.Shown.<hwnd>),
 * SystemParametersInfo's work area (SPI_GETWORKAREA / SPI_SETWORKAREA: WorkArea=left,top,right,bottom,
 * the whole 240x320 screen minus a 26-pixel taskbar until set), CreateProcess / GetExitCodeProcess
 * for the programs the agent starts (\Windows\wceload.exe installing a CAB records Installed.<cab>=1,
 * or ends with exit code 1 and records nothing when the CAB is not on the device, as wceload fails;
 * every start is logged and ends at once, else with exit code 0), and the NDIS driver "NDS0:" (its adapter
 * names, NdisAdapters in device.ini, and the rebind of an adapter after its TCP/IP settings changed). */
#include "../common/state.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

int ShowWindow(intptr_t hwnd, int cmd)
{
    char key[48];
    snprintf(key, sizeof key, "Window.Shown.%lx", (long)hwnd);
    state_set_int(key, cmd ? 1 : 0);
    stub_log("ShowWindow 0x%lx %d", (long)hwnd, cmd);
    return 1;
}

#define SPI_SETWORKAREA 47
#define SPI_GETWORKAREA 48

/* the area arrives as four ints, as the caller's structure holds them */
int SystemParametersInfo(unsigned action, unsigned param, int32_t *area, unsigned winIni)
{
    char value[64];
    if (!area) return 0;
    if (action == SPI_GETWORKAREA) {
        if (!state_get("WorkArea", value, sizeof value) ||
            sscanf(value, "%d,%d,%d,%d", &area[0], &area[1], &area[2], &area[3]) != 4) {
            area[0] = 0; area[1] = 26; area[2] = 240; area[3] = 320;
        }
        return 1;
    }
    if (action == SPI_SETWORKAREA) {
        snprintf(value, sizeof value, "%d,%d,%d,%d", area[0], area[1], area[2], area[3]);
        state_set("WorkArea", value);
        stub_log("SystemParametersInfo SETWORKAREA %s", value);
        return 1;
    }
    return 0;
}
int SystemParametersInfoW(unsigned action, unsigned param, int32_t *area, unsigned winIni)
{
    return SystemParametersInfo(action, param, area, winIni);
}

#define PROCESS_BASE 0x7000
#define PROCESS_FAILED 0x7002  /* a run that ends with an error (its thread is 0x7003) */

/* version.c: the machine path of a device path; 0 when there is no such file */
int host_path(const char *device, char *out, size_t len);

/* PROCESS_INFORMATION as the caller passes it: hProcess, hThread, process id, thread id */
int CreateProcess(const char *image, const char *cmdLine, void *pa, void *ta, int inherit, int flags, void *env,
                  void *dir, void *si, intptr_t *pi)
{
    char key[600], path[1024];
    const char *base;
    intptr_t process = PROCESS_BASE;
    stub_log("CreateProcess %s%s", image ? image : "", cmdLine ? cmdLine : "");
    if (!image || !*image) return 0;
    base = strrchr(image, '\\');
    base = base ? base + 1 : image;
    if (!strcasecmp(base, "wceload.exe") && cmdLine) {
        /* the CAB is the quoted path at the end of the command line */
        const char *q = strchr(cmdLine, '"'), *e = q ? strchr(q + 1, '"') : NULL;
        if (q && e && e > q + 1) {
            snprintf(key, sizeof key, "Installed.%.*s", (int)(e - q - 1), q + 1);
            if (host_path(key + strlen("Installed."), path, sizeof path)) state_set(key, "1");
            else process = PROCESS_FAILED;
        }
    }
    if (pi) { pi[0] = process; pi[1] = process + 1; pi[2] = process; pi[3] = process + 1; }
    return 1;
}
int CreateProcessW(const char *image, const char *cmdLine, void *pa, void *ta, int inherit, int flags, void *env,
                   void *dir, void *si, intptr_t *pi)
{
    return CreateProcess(image, cmdLine, pa, ta, inherit, flags, env, dir, si, pi);
}

int GetExitCodeProcess(intptr_t process, int *exitCode)
{
    if (!exitCode) return 0;
    *exitCode = process == PROCESS_FAILED ? 1 : 0;
    return 1;
}

#define IOCTL_NDIS_REBIND_ADAPTER 0x0017002E
#define IOCTL_NDIS_GET_ADAPTER_NAMES 0x0017003A

/* NDS0: the adapter names come back as UTF-16 strings one after another, ending with an empty one */
int ioctl_NDS(const char *dev, uint32_t code, void *in, uint32_t inSize, void *out, uint32_t outSize, uint32_t *returned)
{
    char names[512], *tok, *save = NULL, name[128];
    uint16_t *o = out;
    size_t room = outSize / 2, used = 0;
    if (code == IOCTL_NDIS_GET_ADAPTER_NAMES) {
        if (!out) return 0;
        memset(out, 0, outSize);
        if (!state_get("NdisAdapters", names, sizeof names)) names[0] = 0;
        for (tok = strtok_r(names, ",", &save); tok; tok = strtok_r(NULL, ",", &save)) {
            size_t n = strlen(tok);
            if (used + n + 2 > room) break;
            utf8_to_wcs16(tok, o + used, n + 1);
            used += n + 1;
        }
        if (returned) *returned = (uint32_t)((used + 1) * 2);
        return 1;
    }
    if (code == IOCTL_NDIS_REBIND_ADAPTER) {
        /* the adapter name as the caller's string arrives (8-bit characters under Mono) */
        memset(name, 0, sizeof name);
        if (in) memcpy(name, in, inSize < sizeof name - 1 ? inSize : sizeof name - 1);
        stub_log("NDIS rebind %s", name);
        return 1;
    }
    return 0;
}
