/* Stand-in for coredll.dll's TAPI line calls that 001's OQC_CSharp reaches through the telephony
 * library (lineInitializeEx, lineOpen, lineClose, lineShutdown): one line device, the cellular line
 * of the WWAN module; the handles are this process's. cellcore's lineGetGeneralInfo asks
 * stub_line_open whether a line handle is open. */
#include "../common/state.h"
#include <pthread.h>
#include <stdint.h>

#define LINEERR_BADDEVICEID 0x80000002
#define LINEERR_INVALAPPHANDLE 0x80000015
#define LINEERR_INVALLINEHANDLE 0x8000002B
#define LINEERR_INVALPOINTER 0x80000035
#define LINEERR_NOMEM 0x80000044
#define TAPI_VERSION 0x00020000
#define LINE_DEVICES 1 /* the cellular line */
#define SLOTS 16
#define APP_BASE 0x7200
#define LINE_BASE 0x7300

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int app_open[SLOTS];
static intptr_t line_app[SLOTS]; /* the app a line was opened by, 0 when closed */

static int slot(intptr_t h, intptr_t base) { return h >= base && h < base + SLOTS ? (int)(h - base) : -1; }

int stub_line_open(intptr_t hLine)
{
    int i = slot(hLine, LINE_BASE), open;
    pthread_mutex_lock(&lock);
    open = i >= 0 && line_app[i] != 0;
    pthread_mutex_unlock(&lock);
    return open;
}

int32_t lineInitializeEx(intptr_t *lphLineApp, intptr_t hInstance, void *lpfnCallback, const uint16_t *lpszFriendlyAppName,
                         uint32_t *lpdwNumDevs, uint32_t *lpdwAPIVersion, void *lpLineInitializeExParams)
{
    int i;
    if (!lphLineApp || !lpdwNumDevs || !lpdwAPIVersion) return (int32_t)LINEERR_INVALPOINTER;
    pthread_mutex_lock(&lock);
    for (i = 0; i < SLOTS && app_open[i]; i++) ;
    if (i < SLOTS) app_open[i] = 1;
    pthread_mutex_unlock(&lock);
    if (i == SLOTS) return (int32_t)LINEERR_NOMEM;
    *lphLineApp = APP_BASE + i;
    *lpdwNumDevs = LINE_DEVICES;
    if (*lpdwAPIVersion > TAPI_VERSION) *lpdwAPIVersion = TAPI_VERSION;
    stub_log("lineInitializeEx %ld", (long)*lphLineApp);
    return 0;
}

int32_t lineOpen(intptr_t hLineApp, uint32_t dwDeviceID, intptr_t *lphLine, uint32_t dwAPIVersion, uint32_t dwExtVersion,
                 uint32_t dwCallbackInstance, uint32_t dwPrivileges, uint32_t dwMediaModes, void *lpCallParams)
{
    int a = slot(hLineApp, APP_BASE), i;
    if (dwDeviceID >= LINE_DEVICES) return (int32_t)LINEERR_BADDEVICEID;
    if (!lphLine) return (int32_t)LINEERR_INVALPOINTER;
    pthread_mutex_lock(&lock);
    if (a < 0 || !app_open[a]) { pthread_mutex_unlock(&lock); return (int32_t)LINEERR_INVALAPPHANDLE; }
    for (i = 0; i < SLOTS && line_app[i]; i++) ;
    if (i < SLOTS) line_app[i] = hLineApp;
    pthread_mutex_unlock(&lock);
    if (i == SLOTS) return (int32_t)LINEERR_NOMEM;
    *lphLine = LINE_BASE + i;
    stub_log("lineOpen %u privileges 0x%x media 0x%x: %ld", dwDeviceID, dwPrivileges, dwMediaModes, (long)*lphLine);
    return 0;
}

int32_t lineClose(intptr_t hLine)
{
    int i = slot(hLine, LINE_BASE), open;
    pthread_mutex_lock(&lock);
    open = i >= 0 && line_app[i] != 0;
    if (open) line_app[i] = 0;
    pthread_mutex_unlock(&lock);
    stub_log("lineClose %ld", (long)hLine);
    return open ? 0 : (int32_t)LINEERR_INVALLINEHANDLE;
}

/* closes the app's lines too */
int32_t lineShutdown(intptr_t hLineApp)
{
    int a = slot(hLineApp, APP_BASE), i, open;
    pthread_mutex_lock(&lock);
    open = a >= 0 && app_open[a];
    if (open) {
        app_open[a] = 0;
        for (i = 0; i < SLOTS; i++) if (line_app[i] == hLineApp) line_app[i] = 0;
    }
    pthread_mutex_unlock(&lock);
    stub_log("lineShutdown %ld", (long)hLineApp);
    return open ? 0 : (int32_t)LINEERR_INVALAPPHANDLE;
}
