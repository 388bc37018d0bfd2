/* Stand-in for the calls of SystemCE.dll / SystemMobile.dll that only the settings agent (021
 * RAPI_EXE) makes: the cellular data connection entry (SetWWANConnStatus connects or disconnects
 * it; GetWWANConnStatus reads back the entry the device holds) and the unattended-mode setting
 * (bit 1 unattended mode on, bit 4 keep WiFi connected). Device state: WWAN.Connected,
 * WWAN.EntryName, WWAN.PhoneNumber, WWAN.UserName, WWAN.Password, WWAN.APN, WWAN.CallbackNumber,
 * WWAN.Domain; UnattendedSetting. The entry is connected only when the device has a modem (DevCFG
 * character 7) and its power is on (RIL LastEquipmentState, see radio.c). */
#include "../common/state.h"
#include <stdio.h>
#include <string.h>

int GetWWANPower(unsigned char *onOff);

static const char *wwan_keys[7] = { "WWAN.EntryName", "WWAN.PhoneNumber", "WWAN.UserName", "WWAN.Password",
                                    "WWAN.APN", "WWAN.CallbackNumber", "WWAN.Domain" };

/* returns 2 when the entry is connected to the network, 1 when it is (left) disconnected */
int SetWWANConnStatus(int onOff, const uint16_t *entryName, const uint16_t *phoneNumber, const uint16_t *userName,
                      const uint16_t *password, const uint16_t *apName, const uint16_t *callbackNumber, const uint16_t *domain)
{
    const uint16_t *in[7] = { entryName, phoneNumber, userName, password, apName, callbackNumber, domain };
    char cfg[32], value[256];
    unsigned char power = 0;
    int i, connected;
    for (i = 0; i < 7; i++) {
        value[0] = 0;
        if (in[i]) wcs16_to_utf8(in[i], value, sizeof value);
        state_set(wwan_keys[i], value);
    }
    state_get("DevCFG", cfg, sizeof cfg);
    connected = onOff && strlen(cfg) > 7 && cfg[7] > '0' && GetWWANPower(&power) == 0 && power;
    state_set_int("WWAN.Connected", connected);
    state_get("WWAN.EntryName", value, sizeof value);
    stub_log("SetWWANConnStatus %d %s -> %s", onOff, value, connected ? "connected" : "disconnected");
    return connected ? 2 : 1;
}

int GetWWANConnStatus(int *onOff, uint16_t *entryName, uint16_t *phoneNumber, uint16_t *userName,
                      uint16_t *password, uint16_t *apName, uint16_t *callbackNumber, uint16_t *domain, int size)
{
    uint16_t *out[7] = { entryName, phoneNumber, userName, password, apName, callbackNumber, domain };
    char value[256];
    int i;
    if (onOff) *onOff = (int)state_get_int("WWAN.Connected", 0);
    for (i = 0; i < 7; i++) {
        if (!out[i] || size <= 0) continue;
        state_get(wwan_keys[i], value, sizeof value);
        utf8_to_wcs16(value, out[i], (size_t)size);
    }
    return 0;
}

int GetUnattendedSetting(int *setting)
{
    if (!setting) return 87;
    *setting = (int)state_get_int("UnattendedSetting", 0);
    return 0;
}

int SetUnattendedSetting(int setting)
{
    state_set_int("UnattendedSetting", setting);
    stub_log("SetUnattendedSetting %d", setting);
    return 0;
}
