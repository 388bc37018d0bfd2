/* Stand-in for the WiFi radio's profile calls of SystemCE.dll / SystemMobile.dll (the SDC API the
 * settings agent 021, StageToolClient 014 and the ShareLib device API 005 use): the store of WiFi
 * profiles (GetAllConfigs, GetConfig, AddConfig, ModifyConfig, DeleteConfig), the active profile
 * (GetCurrentConfig, ActivateConfig), the global settings with the auto-profile mask
 * (Get/SetGlobalSettings), the credentials a profile carries (Set/GetPSK, Set/GetMultipleWEPKeys,
 * SetWEPKey, Set/Get<EAP>Cred) and the connection state (GetCurrentStatus).
 * A profile is the packed native SDCConfig of 623 bytes: configName[33] SSID[33] clientName[17],
 * txPower authType eapType powerSave wepType bitRate radioMode (4 bytes each, from offset 83), then
 * four CRYPT blocks {size, buffer[120], offset} for the user name (111), the password or user
 * certificate (239), the PSK (367) and the WEP keys (495). The Set*Cred calls write into the
 * caller's profile buffer, as the radio's API does; AddConfig/ModifyConfig store it. The CA
 * certificate, its location and the EAP-FAST PAC file/password are kept per profile name
 * (SDC.Extra.<name>). Device state: SDC.Count, SDC.Config.<i> (hex), SDC.Current, SDC.Global
 * (hex). Before anything is stored the radio holds one profile, "Default". The radio sees the
 * access points listed in WlanAPs (device.ini): the active profile is associated when WiFi power is
 * on and its SSID is among them (authenticated with an EAP type). Return codes: 0 success, 1 fail,
 * 2 invalid name, 3 invalid config, 4 invalid delete. */
#include "../common/state.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>

#define CFG_SIZE 623
#define MAX_CFGS 20
#define NAME_SZ 33
#define GLOBAL_SIZE 396
#define AUTOPROFILE_AT 332
#define CRYPT_USER 111
#define CRYPT_PWD 239
#define CRYPT_PSK 367
#define CRYPT_WEP 495

enum { OK = 0, FAIL = 1, INVALID_NAME = 2, INVALID_CONFIG = 3, INVALID_DELETE = 4 };

static int count_cfgs(void) { return (int)state_get_int("SDC.Count", -1); }

static void default_store(void)
{
    unsigned char cfg[CFG_SIZE];
    if (count_cfgs() >= 0) return;
    memset(cfg, 0, sizeof cfg);
    strcpy((char *)cfg, "Default");
    cfg[95] = 2;                       /* fast power save */
    cfg[107] = 7;                      /* BGA */
    state_set_bytes("SDC.Config.0", cfg, CFG_SIZE);
    state_set_int("SDC.Count", 1);
    state_set("SDC.Current", "Default");
}

static int load(int i, unsigned char *cfg)
{
    char key[32];
    snprintf(key, sizeof key, "SDC.Config.%d", i);
    memset(cfg, 0, CFG_SIZE);
    return state_get_bytes(key, cfg, CFG_SIZE) == CFG_SIZE;
}

static void store(int i, const unsigned char *cfg)
{
    char key[32];
    snprintf(key, sizeof key, "SDC.Config.%d", i);
    state_set_bytes(key, cfg, CFG_SIZE);
}

static void name_of(const unsigned char *cfg, char *name)
{
    memcpy(name, cfg, NAME_SZ);
    name[NAME_SZ - 1] = 0;
}

/* index of the profile named name, or -1 */
static int find(const char *name)
{
    unsigned char cfg[CFG_SIZE];
    char n[NAME_SZ];
    int i, count;
    default_store();
    count = count_cfgs();
    for (i = 0; i < count; i++) {
        if (!load(i, cfg)) continue;
        name_of(cfg, n);
        if (!strcmp(n, name)) return i;
    }
    return -1;
}

static void crypt_put(unsigned char *cfg, int at, const char *text)
{
    size_t n = text ? strlen(text) : 0;
    if (n > 119) n = 119;
    memset(cfg + at, 0, 128);
    *(uint32_t *)(cfg + at) = (uint32_t)n;
    if (n) memcpy(cfg + at + 4, text, n);
}

static void crypt_get(const unsigned char *cfg, int at, char *out)
{
    if (!out) return;
    memcpy(out, cfg + at + 4, 120);
    out[119] = 0;
}

int GetAllConfigs(unsigned char *cfgs, int *num)
{
    int i, count, room;
    if (!cfgs || !num) return FAIL;
    default_store();
    count = count_cfgs();
    room = *num > 0 && *num < MAX_CFGS ? *num : MAX_CFGS;
    for (i = 0; i < count && i < room; i++) load(i, cfgs + i * CFG_SIZE);
    *num = count;
    return OK;
}

int GetConfig(const char *name, unsigned char *cfg)
{
    int i;
    if (!name || !cfg) return INVALID_NAME;
    i = find(name);
    if (i < 0) return INVALID_NAME;
    load(i, cfg);
    return OK;
}

int GetCurrentConfig(int *num, char *name)
{
    char cur[NAME_SZ];
    int i;
    default_store();
    state_get("SDC.Current", cur, sizeof cur);
    i = find(cur);
    if (num) *num = i < 0 ? 0 : i;
    if (name) { memset(name, 0, NAME_SZ); strncpy(name, cur, NAME_SZ - 1); }
    return OK;
}

int AddConfig(const unsigned char *cfg)
{
    char name[NAME_SZ];
    int count;
    if (!cfg) return INVALID_CONFIG;
    name_of(cfg, name);
    if (!name[0] || find(name) >= 0) return INVALID_NAME;
    count = count_cfgs();
    if (count >= MAX_CFGS) return INVALID_CONFIG;
    store(count, cfg);
    state_set_int("SDC.Count", count + 1);
    stub_log("SDC AddConfig %s SSID=%.33s auth=%d eap=%d wep=%d", name, cfg + 33, cfg[87], cfg[91], cfg[99]);
    return OK;
}

int ModifyConfig(const char *name, const unsigned char *cfg)
{
    int i;
    if (!name || !cfg) return INVALID_CONFIG;
    i = find(name);
    if (i < 0) return INVALID_NAME;
    store(i, cfg);
    stub_log("SDC ModifyConfig %s SSID=%.33s auth=%d eap=%d wep=%d", name, cfg + 33, cfg[87], cfg[91], cfg[99]);
    return OK;
}

int DeleteConfig(const char *name)
{
    unsigned char cfg[CFG_SIZE];
    char cur[NAME_SZ], key[64];
    int i, j, count;
    if (!name) return INVALID_NAME;
    i = find(name);
    if (i < 0) return INVALID_NAME;
    state_get("SDC.Current", cur, sizeof cur);
    if (!strcmp(name, "Default") || !strcmp(name, cur)) return INVALID_DELETE;
    count = count_cfgs();
    for (j = i; j < count - 1; j++) { load(j + 1, cfg); store(j, cfg); }
    snprintf(key, sizeof key, "SDC.Config.%d", count - 1);
    state_reset(key);
    state_set_int("SDC.Count", count - 1);
    snprintf(key, sizeof key, "SDC.Extra.%s", name);
    state_reset(key);
    stub_log("SDC DeleteConfig %s", name);
    return OK;
}

static int ap_visible(const char *ssid)
{
    char aps[1024], *tok, *save = NULL;
    if (!ssid[0] || !state_get("WlanAPs", aps, sizeof aps)) return 0;
    for (tok = strtok_r(aps, ",", &save); tok; tok = strtok_r(NULL, ",", &save))
        if (!strcmp(tok, ssid)) return 1;
    return 0;
}

int ActivateConfig(const char *name)
{
    unsigned char cfg[CFG_SIZE];
    char ssid[NAME_SZ];
    int i;
    if (!name) return INVALID_NAME;
    i = find(name);
    if (i < 0) return INVALID_NAME;
    state_set("SDC.Current", name);
    load(i, cfg);
    memcpy(ssid, cfg + 33, NAME_SZ); ssid[NAME_SZ - 1] = 0;
    /* the radio joins the profile's network when it can see it (GetWlanConnectedStatus reads WlanSSID) */
    state_set("WlanSSID", ap_visible(ssid) ? ssid : "");
    stub_log("SDC ActivateConfig %s", name);
    return OK;
}

int GetGlobalSettings(unsigned char *gcfg)
{
    if (!gcfg) return FAIL;
    memset(gcfg, 0, GLOBAL_SIZE);
    state_get_bytes("SDC.Global", gcfg, GLOBAL_SIZE);
    return OK;
}

int SetGlobalSettings(const unsigned char *gcfg)
{
    if (!gcfg) return FAIL;
    state_set_bytes("SDC.Global", gcfg, GLOBAL_SIZE);
    stub_log("SDC SetGlobalSettings autoProfile=0x%X", *(const uint32_t *)(gcfg + AUTOPROFILE_AT));
    return OK;
}

/* CF10G_STATUS as the agents read it: configName[33] SSID[33] APName[17] clientIP[16], channel,
 * rssi, cardState (0 not inserted, 1 not associated, 2 associated, 3 authenticated) */
int GetCurrentStatus(unsigned char *st)
{
    unsigned char cfg[CFG_SIZE];
    char cur[NAME_SZ], ssid[NAME_SZ], ip[32];
    int i, state = 1;
    if (!st) return FAIL;
    memset(st, 0, 111);
    default_store();
    state_get("SDC.Current", cur, sizeof cur);
    i = find(cur);
    if (i < 0 || !load(i, cfg)) return FAIL;
    memcpy(ssid, cfg + 33, NAME_SZ); ssid[NAME_SZ - 1] = 0;
    strncpy((char *)st, cur, NAME_SZ - 1);
    if (state_get_int("WiFiPower", 1) && ap_visible(ssid)) {
        state = cfg[91] ? 3 : 2;
        memcpy(st + 33, ssid, NAME_SZ);
        strncpy((char *)st + 66, ssid, 16);
        state_get("WlanIP", ip, sizeof ip);
        strncpy((char *)st + 83, ip, 15);
        *(int32_t *)(st + 99) = 6;
        *(int32_t *)(st + 103) = (int32_t)state_get_int("WlanRSSI", -60);
    }
    *(int32_t *)(st + 107) = state;
    return OK;
}

int SetPSK(unsigned char *cfg, const char *psk)
{
    if (!cfg || !psk) return FAIL;
    if (strlen(psk) < 8 || strlen(psk) > 64) return INVALID_CONFIG;
    crypt_put(cfg, CRYPT_PSK, psk);
    return OK;
}

int GetPSK(const unsigned char *cfg, char *psk)
{
    if (!cfg || !psk) return FAIL;
    crypt_get(cfg, CRYPT_PSK, psk);
    return OK;
}

/* WEP keys block: the transmit key index, then four NUL-terminated keys of 29 bytes each */
int SetMultipleWEPKeys(unsigned char *cfg, int txKey, int len1, const char *key1, int len2, const char *key2,
                       int len3, const char *key3, int len4, const char *key4)
{
    const char *keys[4] = { key1, key2, key3, key4 };
    int lens[4] = { len1, len2, len3, len4 }, i;
    unsigned char *w;
    if (!cfg) return FAIL;
    w = cfg + CRYPT_WEP;
    memset(w, 0, 128);
    *(uint32_t *)w = 117;
    w[4] = (unsigned char)txKey;
    for (i = 0; i < 4; i++)
        if (lens[i] && keys[i]) strncpy((char *)w + 5 + 29 * i, keys[i], 28);
    return OK;
}

int SetWEPKey(unsigned char *cfg, int wepKey, int keyLength, const char *key, int txKey)
{
    unsigned char *w;
    if (!cfg || wepKey < 1 || wepKey > 4) return FAIL;
    w = cfg + CRYPT_WEP;
    *(uint32_t *)w = 117;
    w[4] = (unsigned char)txKey;
    memset(w + 5 + 29 * (wepKey - 1), 0, 29);
    if (keyLength && key) strncpy((char *)w + 5 + 29 * (wepKey - 1), key, 28);
    return OK;
}

int GetMultipleWEPKeys(const unsigned char *cfg, int *txKey, int *len1, char *key1, int *len2, char *key2,
                       int *len3, char *key3, int *len4, char *key4)
{
    char *keys[4] = { key1, key2, key3, key4 };
    int *lens[4] = { len1, len2, len3, len4 }, i;
    const unsigned char *w;
    if (!cfg) return FAIL;
    w = cfg + CRYPT_WEP;
    if (txKey) *txKey = w[4];
    for (i = 0; i < 4; i++) {
        const char *k = (const char *)w + 5 + 29 * i;
        size_t n = strnlen(k, 28);
        if (keys[i]) { memcpy(keys[i], k, n); keys[i][n] = 0; }
        if (lens[i]) *lens[i] = (n == 5 || n == 10) ? 1 : (n == 13 || n == 26) ? 2 : 0;
    }
    return OK;
}

/* the parts of a credential that the profile buffer does not hold */
static void extra_put(const unsigned char *cfg, int certLocation, const char *a, const char *b)
{
    char name[NAME_SZ], key[64], value[1024];
    name_of(cfg, name);
    snprintf(key, sizeof key, "SDC.Extra.%s", name);
    snprintf(value, sizeof value, "%d\t%s\t%s", certLocation, a ? a : "", b ? b : "");
    state_set(key, value);
}

static void extra_get(const unsigned char *cfg, int *certLocation, char *a, char *b)
{
    char name[NAME_SZ], key[64], value[1024], *t1, *t2;
    name_of(cfg, name);
    snprintf(key, sizeof key, "SDC.Extra.%s", name);
    if (!state_get(key, value, sizeof value)) value[0] = 0;
    t1 = strchr(value, '\t');
    t2 = t1 ? strchr(t1 + 1, '\t') : NULL;
    if (t1) *t1++ = 0;
    if (t2) *t2++ = 0;
    if (certLocation) *certLocation = atoi(value);
    if (a) { strncpy(a, t1 ? t1 : "", 119); a[119] = 0; }
    if (b) { strncpy(b, t2 ? t2 : "", 119); b[119] = 0; }
}

static int set_cred(unsigned char *cfg, const char *user, const char *pwd, int certLocation, const char *a, const char *b)
{
    if (!cfg || !user) return FAIL;
    crypt_put(cfg, CRYPT_USER, user);
    crypt_put(cfg, CRYPT_PWD, pwd);
    extra_put(cfg, certLocation, a, b);
    return OK;
}

static int get_cred(const unsigned char *cfg, char *user, char *pwd, int *certLocation, char *a, char *b)
{
    if (!cfg) return FAIL;
    crypt_get(cfg, CRYPT_USER, user);
    crypt_get(cfg, CRYPT_PWD, pwd);
    extra_get(cfg, certLocation, a, b);
    return OK;
}

int SetLEAPCred(unsigned char *cfg, const char *user, const char *pwd) { return set_cred(cfg, user, pwd, 0, "", ""); }
int GetLEAPCred(const unsigned char *cfg, char *user, char *pwd) { return get_cred(cfg, user, pwd, NULL, NULL, NULL); }
int SetEAPFASTCred(unsigned char *cfg, const char *user, const char *pwd, const char *pacFile, const char *pacPwd)
{ return set_cred(cfg, user, pwd, 0, pacFile, pacPwd); }
int GetEAPFASTCred(const unsigned char *cfg, char *user, char *pwd, char *pacFile, char *pacPwd)
{ return get_cred(cfg, user, pwd, NULL, pacFile, pacPwd); }

#define CERT_CRED(NAME) \
    int Set##NAME##Cred(unsigned char *cfg, const char *user, const char *pwd, int certLocation, const char *caCert) \
    { return set_cred(cfg, user, pwd, certLocation, caCert, ""); } \
    int Get##NAME##Cred(const unsigned char *cfg, char *user, char *pwd, int *certLocation, char *caCert) \
    { return get_cred(cfg, user, pwd, certLocation, caCert, NULL); }
CERT_CRED(PEAPMSCHAP)
CERT_CRED(PEAPGTC)
CERT_CRED(EAPTLS)
CERT_CRED(EAPTTLS)
CERT_CRED(PEAPTLS)
