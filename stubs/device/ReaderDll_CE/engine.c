/* Stand-in for the device's barcode reader DLL (ReaderDll_CE.dll / ReaderDllMobile.dll), part 2:
 * the engine calls (init, module type, on/off, versions, handles, factory reset) and scanning.
 * A scan is played from outside like the trigger: `devctl set ReaderScan <data>` (optionally
 * ReaderScanType <code type> first). While a program has the reader initialised, a poller takes
 * the scan (when the reader is on), keeps it as the last decode (GetDecodeData, GetDecodeType,
 * ReadBarcodeData; GetOutputRecord with the data output settings) and broadcasts the registered
 * message WM_DECODEDATA (wParam = length, lParam = code type) with coredll's PostMessage to the
 * program's windows. */
#include "../common/state.h"
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <pthread.h>

#define READ_PARAM 0x72
#define WRITE_PARAM 0x77
#define HWND_BROADCAST 0xFFFF
#define POLL_MS 50
#define MAX_DATA 4096

/* the data output settings (settings.c) */
int DataOutputSettingsEx(int rw, int *emulation, int *enterWay, int *enterChar, int *showType, int *showLength,
                         unsigned char *prefix, int prefixLen, unsigned char *suffix, int suffixLen, int *useDelim);

/* coredll (libcoredll) */
uint32_t RegisterWindowMessage(const char *name);
int PostMessage(intptr_t hwnd, uint32_t msg, intptr_t wparam, intptr_t lparam);
intptr_t CreateEvent(void *attributes, int manualReset, int initialState, const char *name);
int EventModify(intptr_t h, uint32_t func);

/* the decode event a program waits on (GetReaderHandle, for 014 StageToolClient): set with each scan */
static intptr_t decode_event;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static unsigned char last[MAX_DATA];
static int last_len, last_type, scans; /* scans: how many were taken, by the poller or a read */
static pthread_mutex_t take_lock = PTHREAD_MUTEX_INITIALIZER;
static int polling, generation;
static pthread_t poller;

static void sleep_ms(int ms)
{
    struct timespec t = {ms / 1000, (ms % 1000) * 1000000L};
    nanosleep(&t, NULL);
}

/* the scan waiting in the device state becomes the last decode; 1 when there was one */
static int take_scan(void)
{
    char data[MAX_DATA];
    pthread_mutex_lock(&take_lock);
    if (!state_get("ReaderScan", data, sizeof data) || !data[0]) { pthread_mutex_unlock(&take_lock); return 0; }
    state_set("ReaderScan", "");
    pthread_mutex_unlock(&take_lock);
    if (!state_get_int("ReaderActive", 1)) {
        stub_log("ReaderDll scan %s ignored: reader off", data);
        return 0;
    }
    pthread_mutex_lock(&lock);
    last_len = (int)strlen(data);
    memcpy(last, data, last_len);
    last_type = (int)state_get_int("ReaderScanType", 0);
    scans++;
    pthread_mutex_unlock(&lock);
    stub_log("ReaderDll scan %s type %d", data, last_type);
    return 1;
}

/* the message goes out on a thread of its own that ends after it: a thread that has run a
 * program's window procedure belongs to the runtime, which waits for it when the program exits */
static void *deliver(void *unused)
{
    PostMessage(HWND_BROADCAST, RegisterWindowMessage("WM_DECODEDATA"), last_len, last_type);
    return NULL;
}

static void *poll_scans(void *arg)
{
    int gen = (int)(intptr_t)arg;
    pthread_t t;
    while (polling && gen == generation) {
        if (take_scan()) {
            if (pthread_create(&t, NULL, deliver, NULL) == 0) pthread_join(t, NULL);
            if (decode_event) EventModify(decode_event, 3 /* EVENT_SET */);
        }
        sleep_ms(POLL_MS);
    }
    return NULL;
}

static void start(void)
{
    pthread_mutex_lock(&lock);
    if (!polling) {
        polling = 1;
        generation++;
        if (pthread_create(&poller, NULL, poll_scans, (void *)(intptr_t)generation) != 0) polling = 0;
        else pthread_detach(poller);
    }
    pthread_mutex_unlock(&lock);
}

int InitReader(void)
{
    stub_log("ReaderDll InitReader");
    start();
    return 0;
}

void DeInitReader(void)
{
    stub_log("ReaderDll DeInitReader");
    polling = 0;
}

/* the .NET API's pair (Reader.ReaderEngineAPI): InitReaderForNet 0 = done, ReleaseReader 1 = done */
int InitReaderForNet(void) { return InitReader(); }
int ReleaseReader(void) { DeInitReader(); return 1; }

int GetBcReaderType(void) { return (int)state_get_int("ReaderModule", 0); }

/* the fitted modules as ID_MOD_* bits (plus ID_MOD_RFID when DevCFG's second digit is 1) */
int GetReaderType(void)
{
    char cfg[32];
    int bits;
    switch (GetBcReaderType()) {
    case 1: case 2: bits = 0x80; break;            /* ID_MOD_1D_955 */
    case 3: bits = 0x200; break;                   /* ID_MOD_2D_4500 */
    case 4: case 12: case 13: bits = 0x08; break;  /* ID_MOD_1D_965 */
    case 5: bits = 0x40; break;                    /* ID_MOD_2D_4507 */
    case 7: bits = 0x20; break;                    /* ID_MODE_1D_25 */
    case 8: bits = 0x02; break;                    /* ID_MOD_1D_1524 */
    case 9: bits = 0x400; break;                   /* ID_MOD_1D_SM1 */
    case 10: case 11: bits = 0x10; break;          /* ID_MODE_2D_4600 */
    default: bits = 0;
    }
    if (state_get("DevCFG", cfg, sizeof cfg) && cfg[1] == '1') bits |= 0x100;
    return bits;
}

static const char *module_name(void)
{
    static const char *names[] = {"", "SE955", "SE955", "SE4500", "SE965", "SE4507", "", "EX25", "SE1524",
                                  "SM1", "SR4750", "MR4750", "SE965_I", "SE965_E"};
    int m = GetBcReaderType();
    return m > 0 && m < 14 ? names[m] : "";
}

/* the module's name, UTF-16; > 0 = its length */
int GetReaderTypeString(uint16_t *buf, int len)
{
    const char *name = module_name();
    if (!buf || len <= 0 || !name[0]) return 0;
    utf8_to_wcs16(name, buf, len);
    return (int)strlen(name);
}

int SetActiveBcReader(int enable)
{
    stub_log("ReaderDll SetActiveBcReader %d", enable != 0);
    state_set_int("ReaderActive", enable != 0);
    return 0;
}

int GetActiveBcReader(void) { return state_get_int("ReaderActive", 1) != 0; }

/* DC_READER_BC 0x07 / DC_READER_RFID 0x20; SetActiveDevice 1 = done */
int SetActiveDevice(int device)
{
    stub_log("ReaderDll SetActiveDevice 0x%X", device);
    state_set_int("ReaderActiveDevice", device);
    return 1;
}

int GetActiveDevice(void) { return (int)state_get_int("ReaderActiveDevice", 0x07); }

/* every setting back to the factory values (readerType, when given, is not needed) */
int ResetReaderToDefault(int readerType)
{
    stub_log("ReaderDll ResetReaderToDefault");
    state_reset("Reader.");
    return 1;
}

static int version(const char *key, unsigned char *buf, int len)
{
    char v[64];
    int n;
    if (!buf || len <= 0 || !state_get(key, v, sizeof v)) return 1;
    n = (int)strlen(v);
    if (n >= len) n = len - 1;
    memcpy(buf, v, n);
    buf[n] = 0;
    return 0;
}

int GetDllVer(unsigned char *buf, int len) { return version("ReaderDllVersion", buf, len); }
int GetDecoderVersion(int target, unsigned char *buf, int len) { return version("ReaderDecoderVersion", buf, len); }
int GetDecoderVersion_1D955(unsigned char *buf) { return version("ReaderDecoderVersion", buf, 32); }

/* the reader's decode event: the reader starts taking scans, each one sets the event */
int GetReaderHandle(intptr_t *handle)
{
    if (!handle) return 1;
    if (!decode_event) decode_event = CreateEvent(NULL, 0, 0, NULL);
    *handle = decode_event ? decode_event : 0x5200;
    start();
    return 0;
}

int FreeReaderHandle(intptr_t *handle)
{
    if (!handle) return 1;
    *handle = 0;
    return 0;
}

/* AIM code ID list: list type and the code ID text (UTF-16 on the device; at most 63 chars) */
int CustomizeCodeIdSet(int rw, int *listType, uint16_t *codeIds)
{
    char text[256];
    if (!listType || !codeIds || (rw != READ_PARAM && rw != WRITE_PARAM)) return 2;
    if (rw == READ_PARAM) {
        *listType = (int)state_get_int("Reader.CustomizeCodeIdSet.ListType", 0);
        state_get("Reader.CustomizeCodeIdSet.Text", text, sizeof text);
        utf8_to_wcs16(text, codeIds, 64);
        return 0;
    }
    wcs16_to_utf8(codeIds, text, 192);
    state_set_int("Reader.CustomizeCodeIdSet.ListType", *listType);
    state_set("Reader.CustomizeCodeIdSet.Text", text);
    stub_log("Reader CustomizeCodeIdSet=%d,%s", *listType, text);
    return 0;
}

static int copy_last(unsigned char *buf, int len)
{
    int n;
    take_scan();
    pthread_mutex_lock(&lock);
    n = last_len < len ? last_len : len;
    if (buf && n > 0) memcpy(buf, last, n);
    if (buf && n < len) buf[n] = 0;
    pthread_mutex_unlock(&lock);
    return buf ? n : 0;
}

/* the last decode: its length (0 = none) */
int GetDecodeData(unsigned char *buf, int len) { return copy_last(buf, len); }

/* the output record: the last decode as the reader sends it out, shaped by its data output
 * settings (settings.c): the prefix; the code type (GetDecodeType's number) and the code length,
 * each followed by the field delimiter, where they are shown; the data; the suffix. Returns its
 * length (0 = no decode) */
int GetOutputRecord(int target, unsigned char *buf, int len)
{
    unsigned char data[MAX_DATA], prefix[64], suffix[64];
    char record[MAX_DATA + 160], delim[2] = {0};
    int emulation, enterWay, enterChar, showType, showLength, useDelim, n;
    int dataLen = copy_last(data, sizeof data - 1);
    if (!buf || !dataLen) return 0;
    DataOutputSettingsEx(READ_PARAM, &emulation, &enterWay, &enterChar, &showType, &showLength,
                         prefix, sizeof prefix, suffix, sizeof suffix, &useDelim);
    delim[0] = (char)useDelim;
    n = snprintf(record, sizeof record, "%s", (char *)prefix);
    if (showType) n += snprintf(record + n, sizeof record - n, "%d%s", last_type, delim);
    if (showLength) n += snprintf(record + n, sizeof record - n, "%d%s", dataLen, delim);
    n += snprintf(record + n, sizeof record - n, "%s%s", (char *)data, (char *)suffix);
    if (n > len) n = len;
    memcpy(buf, record, n);
    if (n < len) buf[n] = 0;
    return n;
}
int GetDecodeType(void) { take_scan(); return last_type; }

/* waits up to timeout seconds for a new scan, whether it or the poller takes it */
int ReadBarcodeData(int *codeType, unsigned char *buf, int len, int timeout)
{
    int waited, seen = scans;
    for (waited = 0; waited <= timeout * 1000; waited += POLL_MS) {
        if (take_scan() || scans != seen) {
            if (codeType) *codeType = last_type;
            return copy_last(buf, len);
        }
        sleep_ms(POLL_MS);
    }
    return 0;
}

/* the good-read sound: 1 = done */
int Beeper(int mode, const char *path)
{
    stub_log("ReaderDll Beeper %d", mode);
    return 1;
}
