/* Stand-in for SystemCE.dll's (and SystemMobile.dll's) WLAN and USB calls used by the ShareLib
 * device API (005) and Talvavel.SystemAPI.Member: the WLAN adapter's addresses (GetWlanIpInfo:
 * device state WlanDHCP, WlanIP, WlanMask, WlanGateway, WlanDNS, WlanDNSAlt), its connection
 * (GetWlanConnectedStatus: connected while WiFiPower is on and WlanSSID is set), the power of the
 * SDIO Wi-Fi card (SetWiFiSDIOStatus: the same WiFiPower as SetWiFiPower), the USB OTG state
 * (GetOTGState: OTGState, 2 = on the cradle) and the lock of key groups (SetButtonLockEx:
 * ButtonLock.<key bits in hex> = lock state). Every call returns 0 on success. */
#include "../common/state.h"
#include <stdint.h>
#include <stdio.h>
#include <string.h>

/* a dotted address into 4 bytes, low byte first (the device's DWORD in memory) */
static void addr(const char *key, uint8_t *out)
{
    char buf[64];
    unsigned a = 0, b = 0, c = 0, d = 0;
    state_get(key, buf, sizeof buf);
    sscanf(buf, "%u.%u.%u.%u", &a, &b, &c, &d);
    out[0] = (uint8_t)d; out[1] = (uint8_t)c; out[2] = (uint8_t)b; out[3] = (uint8_t)a;
}

/* WLANADPTINFO: a BOOL and seven addresses */
int GetWlanIpInfo(uint8_t *info)
{
    static const char *keys[] = {"WlanIP", "WlanMask", "WlanGateway", "WlanDNS", "WlanDNSAlt", "WlanWINS", "WlanWINSAlt"};
    unsigned i;
    if (!info) return 1;
    memset(info, 0, 32);
    info[0] = (uint8_t)state_get_int("WlanDHCP", 0);
    for (i = 0; i < 7; i++) addr(keys[i], info + 4 + 4 * i);
    return 0;
}

/* WLANCONNECTEDST: state, SSID (33), BSSID (6), RSSI */
struct wlan_connected {
    uint32_t ConnStatus;
    char SSID[33];
    uint8_t BSSID[6];
    int32_t RSSI;
};

int GetWlanConnectedStatus(struct wlan_connected *st)
{
    char ssid[64], mac[64];
    unsigned i, b;
    if (!st) return 1;
    memset(st, 0, sizeof *st);
    state_get("WlanSSID", ssid, sizeof ssid);
    if (!state_get_int("WiFiPower", 0) || !ssid[0]) return 0;
    st->ConnStatus = 1;
    strncpy(st->SSID, ssid, 32);
    state_get("WlanBSSID", mac, sizeof mac);
    for (i = 0; i < 6 && sscanf(mac + 2 * i, "%2x", &b) == 1; i++) st->BSSID[i] = (uint8_t)b;
    st->RSSI = (int32_t)state_get_int("WlanRSSI", 0);
    return 0;
}

int SetWiFiSDIOStatus(int onOff)
{
    stub_log("SetWiFiSDIOStatus %d", onOff);
    state_set_int("WiFiPower", onOff ? 1 : 0);
    return 0;
}

int GetOTGState(int *state)
{
    if (!state) return 1;
    *state = (int)state_get_int("OTGState", 0);
    return 0;
}

/* KeyAPI_LockKey */
struct lock_key { uint32_t keyEnum, lockState; };

int SetButtonLockEx(const struct lock_key *lk)
{
    char key[64];
    if (!lk) return 1;
    stub_log("SetButtonLockEx 0x%08X %u", lk->keyEnum, lk->lockState);
    snprintf(key, sizeof key, "ButtonLock.%08X", lk->keyEnum);
    state_set_int(key, lk->lockState);
    return 0;
}
