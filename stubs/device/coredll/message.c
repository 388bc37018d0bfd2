/* Stand-in for coredll.dll's RegisterWindowMessage: a program and a stand-in DLL (e.g. the reader's
 * WM_DECODEDATA) that register the same name get the same message id (0xC000 and up, as on the
 * device), within the process (the window table is per process too). */
#include "../common/state.h"
#include <stdint.h>
#include <string.h>
#include <pthread.h>

#define MAX_MESSAGES 128

static char names[MAX_MESSAGES][128];
static int count;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

uint32_t RegisterWindowMessage(const char *name)
{
    int i;
    if (!name || !*name) return 0;
    pthread_mutex_lock(&lock);
    for (i = 0; i < count && strcmp(names[i], name); i++) ;
    if (i == count && count < MAX_MESSAGES) {
        strncpy(names[i], name, sizeof names[i] - 1);
        count++;
    }
    pthread_mutex_unlock(&lock);
    return i < MAX_MESSAGES ? 0xC000 + i : 0;
}

uint32_t RegisterWindowMessageW(const uint16_t *name)
{
    char buf[128];
    if (!name) return 0;
    wcs16_to_utf8(name, buf, sizeof buf);
    return RegisterWindowMessage(buf);
}
