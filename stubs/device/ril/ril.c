/* Stand-in for the device's ril.dll (Radio Interface Layer of the WWAN module): RIL_Initialize
 * keeps the program's result callback; each request returns a positive command id at once and the
 * answer comes later on another thread, as from the radio, with the data of the device's settings
 * (RilManufacturer, RilModel, RilRevision, RilSerialNumber, SimLockedState, SimIMSI). */
#include "../common/state.h"
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define RIL_RESULT_OK 1
#define RIL_HANDLE 0x7100
#define MAXLENGTH_EQUIPINFO 128

typedef void (*ril_result_cb)(uint32_t code, intptr_t cmdId, const void *data, uint32_t size, uint32_t param);

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static ril_result_cb result_cb;
static uint32_t result_param;
static intptr_t next_id = 1;

enum request { EQUIPMENT_INFO, LOCKED_STATE, USER_IDENTITY };
struct pending { enum request what; intptr_t id; };

static void *answer(void *arg)
{
    struct pending p = *(struct pending *)arg;
    ril_result_cb cb;
    uint32_t param;
    free(arg);
    usleep(100 * 1000); /* the radio answers after the request has returned */
    pthread_mutex_lock(&lock);
    cb = result_cb; param = result_param;
    pthread_mutex_unlock(&lock);
    if (!cb) return NULL;
    if (p.what == EQUIPMENT_INFO) {
        struct { uint32_t cbSize, dwParams; char text[4][MAXLENGTH_EQUIPINFO]; } info;
        static const char *keys[] = {"RilManufacturer", "RilModel", "RilRevision", "RilSerialNumber"};
        int i;
        memset(&info, 0, sizeof info);
        info.cbSize = sizeof info;
        info.dwParams = 0xF;
        for (i = 0; i < 4; i++) state_get(keys[i], info.text[i], MAXLENGTH_EQUIPINFO);
        cb(RIL_RESULT_OK, p.id, &info, sizeof info, param);
    } else if (p.what == LOCKED_STATE) {
        uint32_t st = (uint32_t)state_get_int("SimLockedState", 0);
        cb(RIL_RESULT_OK, p.id, &st, sizeof st, param);
    } else {
        char imsi[64];
        state_get("SimIMSI", imsi, sizeof imsi);
        cb(RIL_RESULT_OK, p.id, imsi, (uint32_t)strlen(imsi) + 1, param);
    }
    return NULL;
}

static intptr_t request(intptr_t hRil, enum request what, const char *name)
{
    struct pending *p;
    pthread_t t;
    if (hRil != RIL_HANDLE || !result_cb) return (intptr_t)0x80004005; /* E_FAIL */
    p = malloc(sizeof *p);
    p->what = what;
    pthread_mutex_lock(&lock);
    p->id = next_id++;
    pthread_mutex_unlock(&lock);
    stub_log("%s %ld", name, (long)p->id);
    if (pthread_create(&t, NULL, answer, p) != 0) { free(p); return (intptr_t)0x80004005; }
    pthread_detach(t);
    return p->id;
}

intptr_t RIL_Initialize(uint32_t index, ril_result_cb pfnResult, void *pfnNotify, uint32_t classes,
                        uint32_t param, intptr_t *lphRil)
{
    stub_log("RIL_Initialize %u", index);
    pthread_mutex_lock(&lock);
    result_cb = pfnResult;
    result_param = param;
    pthread_mutex_unlock(&lock);
    if (lphRil) *lphRil = RIL_HANDLE;
    return 0;
}

intptr_t RIL_Deinitialize(intptr_t hRil)
{
    stub_log("RIL_Deinitialize");
    if (hRil != RIL_HANDLE) return (intptr_t)0x80004005;
    pthread_mutex_lock(&lock);
    result_cb = NULL;
    pthread_mutex_unlock(&lock);
    return 0;
}

intptr_t RIL_GetEquipmentInfo(intptr_t hRil) { return request(hRil, EQUIPMENT_INFO, "RIL_GetEquipmentInfo"); }
intptr_t RIL_GetPhoneLockedState(intptr_t hRil) { return request(hRil, LOCKED_STATE, "RIL_GetPhoneLockedState"); }
intptr_t RIL_GetUserIdentity(intptr_t hRil) { return request(hRil, USER_IDENTITY, "RIL_GetUserIdentity"); }
