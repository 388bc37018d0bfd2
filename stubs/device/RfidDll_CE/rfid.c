/* Stand-in for the device's RFID reader DLL (RfidDll_CE.dll on CE, RfidMobile.dll on Windows
 * Mobile: the same exports). Settings (RfidSettings, NotificationSettings, DataOutputSettings)
 * read on rw=0x72 and write on rw=0x77 into the device state Rfid.<name>; the factory values are
 * the Rfid.* keys of device.ini, brought back by ResetReaderToDefault. The reader is fitted when
 * DevCFG's second digit is 1 (GetRfidReaderType); RfidActive is its on/off switch. The card in
 * the field is played from outside: RfidTag.UID (hex, empty = no card), RfidTag.Type, its user
 * memory RfidTag.Data (hex) for ReadRfidData/WriteRfidData, and its blocks RfidTag.Block.<n>
 * (hex) for the CP_* card calls; writes change them as the card would keep them. */
#include "../common/state.h"
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <pthread.h>

#define READ_PARAM 0x72
#define WRITE_PARAM 0x77
#define READ_UID 1
#define READ_DATA 2
#define ERR_PARAM 2
#define ERR_NO_CARD (-3)
#define MAX_MEMORY 1024

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static unsigned char last_data[MAX_MEMORY], last_uid[64];
static int last_data_len, last_uid_len, last_type;

static int record(const char *key, int rw, int **v, int n)
{
    char k[128], buf[256];
    if (rw != READ_PARAM && rw != WRITE_PARAM) return ERR_PARAM;
    snprintf(k, sizeof k, "Rfid.%s", key);
    if (state_record(k, rw == WRITE_PARAM, v, n, n) < 0) return ERR_PARAM;
    if (rw == WRITE_PARAM) {
        state_get(k, buf, sizeof buf);
        stub_log("Rfid %s=%s", key, buf);
    }
    return 0;
}

/* read: fills buf (zero padded to len) with the bytes kept; write: keeps the bytes before the first zero */
static void bytes(const char *key, int rw, unsigned char *buf, int len)
{
    char k[128];
    snprintf(k, sizeof k, "Rfid.%s", key);
    state_byte_string(k, rw != READ_PARAM, buf, len);
}

int RfidSettings(int rw, int *readUid, int *readUserData, int *startByte, int *readLen, int *useDelim, int *timeout,
                 unsigned char *loginKey, int loginKeyLen, int *loginKeyType)
{
    int *v[] = {readUid, readUserData, startByte, readLen, useDelim, timeout, loginKeyType};
    int ret = record("RfidSettings", rw, v, 7);
    if (!ret) bytes("RfidSettings.LoginKey", rw, loginKey, loginKeyLen);
    return ret;
}

int NotificationSettings(int rw, int *goodRead, int *vibrator, int *vibrationTime, int *ledDuration)
{
    int *v[] = {goodRead, vibrator, vibrationTime, ledDuration};
    return record("NotificationSettings", rw, v, 4);
}

int DataOutputSettings(int rw, int *keyboard, int *autoEnterWay, int *autoEnterChar, int *showCodeType, int *showCodeLen,
                       unsigned char *prefix, int prefixLen, unsigned char *suffix, int suffixLen)
{
    int *v[] = {keyboard, autoEnterWay, autoEnterChar, showCodeType, showCodeLen};
    int ret = record("DataOutputSettings", rw, v, 5);
    if (ret) return ret;
    bytes("DataOutputSettings.Prefix", rw, prefix, prefixLen);
    bytes("DataOutputSettings.Suffix", rw, suffix, suffixLen);
    return 0;
}

int InitReader(void) { stub_log("RfidDll InitReader"); return 0; }
int DeInitReader(void) { stub_log("RfidDll DeInitReader"); return 0; }

int ResetReaderToDefault(void)
{
    stub_log("RfidDll ResetReaderToDefault");
    state_reset("Rfid.");
    return 0;
}

int GetRfidReaderType(void)
{
    char cfg[32];
    return state_get("DevCFG", cfg, sizeof cfg) && cfg[1] == '1';
}

int SetActiveRfidReader(int enable)
{
    stub_log("RfidDll SetActiveRfidReader %d", enable != 0);
    state_set_int("RfidActive", enable != 0);
    return 0;
}

int GetActiveRfidReader(void) { return state_get_int("RfidActive", 1) != 0; }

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

int GetDllVer(unsigned char *buf, int len) { return version("RfidDllVersion", buf, len); }
int GetRfidVersion(unsigned char *buf) { return version("RfidVersion", buf, 30); }

int GetRFIDReaderHandle(intptr_t *handle) { if (!handle) return 1; *handle = 0x5300; return 0; }
int FreeRFIDReaderHandle(intptr_t *handle) { if (!handle) return 1; *handle = 0; return 0; }
int GetRfidReaderHandle(intptr_t *handle) { return GetRFIDReaderHandle(handle); }
int FreeRfidReaderHandle(intptr_t *handle) { return FreeRFIDReaderHandle(handle); }

int Beeper(int mode, const unsigned char *path)
{
    stub_log("RfidDll Beeper %d", mode);
    return 0;
}

/* the card in the field: its UID (bytes), 0 = none */
static int card_uid(unsigned char *uid, int len)
{
    return (int)state_get_bytes("RfidTag.UID", uid, len);
}

/* waits up to timeout ms (at most 10 s) for a card while the reader is on */
static int wait_card(unsigned char *uid, int len, int timeout)
{
    struct timespec t = {0, 50 * 1000000L};
    int waited, n;
    if (timeout > 10000) timeout = 10000;
    for (waited = 0;; waited += 50) {
        if (state_get_int("RfidActive", 1) && (n = card_uid(uid, len)) > 0) return n;
        if (waited >= timeout) return 0;
        nanosleep(&t, NULL);
    }
}

static int hexstr(const unsigned char *b, int n, unsigned char *out, int len)
{
    int i, o = 0;
    for (i = 0; i < n && o + 2 < len; i++) o += snprintf((char *)out + o, len - o, "%02X", b[i]);
    return o;
}

/* READ_UID: the UID as hex text; READ_DATA: nLen bytes of the card's memory from nStart;
 * returns the count (the last decode), 0 when no card came */
int ReadRfidData(int type, unsigned char *buf, int size, int start, int len, int timeout, unsigned char *key, int keyType)
{
    unsigned char uid[32], mem[MAX_MEMORY];
    int nuid, n = 0;
    if (!buf || size <= 0) return -ERR_PARAM;
    nuid = wait_card(uid, sizeof uid, timeout);
    if (!nuid) return ERR_NO_CARD;
    pthread_mutex_lock(&lock);
    last_uid_len = hexstr(uid, nuid, last_uid, sizeof last_uid);
    last_type = (int)state_get_int("RfidTag.Type", 1);
    if (type == READ_UID) {
        memcpy(last_data, last_uid, last_uid_len);
        n = last_uid_len;
    } else {
        int m = (int)state_get_bytes("RfidTag.Data", mem, sizeof mem);
        if (start < 0) start = 0;
        n = start < m ? m - start : 0;
        if (len > 0 && n > len) n = len;
        memcpy(last_data, mem + start, n);
    }
    last_data_len = n;
    if (n > size) n = size;
    memcpy(buf, last_data, n);
    pthread_mutex_unlock(&lock);
    stub_log("RfidDll ReadRfidData %d -> %d", type, n);
    return n;
}

int WriteRfidData(const unsigned char *data, int start, int len, int *written, int timeout, int mode,
                  const unsigned char *key, int keyType)
{
    unsigned char uid[32], mem[MAX_MEMORY];
    int m;
    if (!data || start < 0 || len < 0 || start + len > MAX_MEMORY) return ERR_PARAM;
    if (!wait_card(uid, sizeof uid, timeout)) return ERR_NO_CARD;
    memset(mem, 0, sizeof mem);
    m = (int)state_get_bytes("RfidTag.Data", mem, sizeof mem);
    memcpy(mem + start, data, len);
    state_set_bytes("RfidTag.Data", mem, start + len > m ? start + len : m);
    if (written) *written = len;
    stub_log("RfidDll WriteRfidData %d bytes at %d", len, start);
    return 0;
}

int ChangeMifareKey(int keyType, int useDefaultKey, int defaultKeyIndex, int sector, const unsigned char *loginKey,
                    const unsigned char *newKeyA, const unsigned char *newKeyB, const unsigned char *access)
{
    unsigned char uid[32];
    if (!card_uid(uid, sizeof uid)) return ERR_NO_CARD;
    stub_log("RfidDll ChangeMifareKey sector %d", sector);
    return 0;
}

static int copy_last(const unsigned char *src, int n, unsigned char *buf, int size)
{
    if (!buf || size <= 0) return 0;
    pthread_mutex_lock(&lock);
    if (n > size) n = size;
    memcpy(buf, src, n);
    pthread_mutex_unlock(&lock);
    return n;
}

int GetDecodeRfidData(unsigned char *buf, int size) { return copy_last(last_data, last_data_len, buf, size); }
int GetDecodeRfidUID(unsigned char *buf, int size) { return copy_last(last_uid, last_uid_len, buf, size); }
int GetDecodeTagType(void) { return last_type; }
int GetOutputRecord(int target, unsigned char *buf, int size) { return copy_last(last_data, last_data_len, buf, size); }
