/* Stand-in for the backlight part of the device's SystemCE.dll / SystemMobile.dll (used by
 * 006_BacklightSettingNet and 021 SetSettings): the LCD and keypad backlight controls (BKLCTL,
 * KEYBKLCTL), the levels per power source, the present brightness, and the ambient light sensor
 * (power and its levels per band, SensorLV). Every value is kept in the device state (defaults in
 * device.ini: Backlight.*, Keylight.*, LightSensor.*, LCDBrightness, KeyBrightness); a Set is logged.
 * The level on battery / on external power is one value, whether it is reached through
 * Get/SetBacklightLV(byFromAC) or through the BKLCTL fields lightlevel / aclightlevel (the same for
 * the keypad: KeylightLV(0) and KEYBKLCTL.keylightlevel). Calls return 0 on success. */
#include "../common/state.h"
#include <stdint.h>
#include <stddef.h>

/* BKLCTL, 8 ints, in the order of the structure */
static const char *bkl_keys[8] = {
    "Backlight.BattTimeout", "Backlight.Level", "Backlight.ACTimeout", "Backlight.ACLevel",
    "Backlight.OnTap", "Backlight.ACOnTap", "Backlight.UseBattery", "Backlight.UseExt",
};
/* KEYBKLCTL, 7 ints */
static const char *keybkl_keys[7] = {
    "Keylight.Timeout", "Keylight.Level", "Keylight.OnKey", "Keylight.ACTimeout",
    "Keylight.ACOnKey", "Keylight.UseBattery", "Keylight.UseExt",
};
/* SensorLV, 6 ints */
static const char *sensor_keys[6] = {
    "LightSensor.LCDSunlight", "LightSensor.LCDIndoor", "LightSensor.LCDDark",
    "LightSensor.KeySunlight", "LightSensor.KeyIndoor", "LightSensor.KeyDark",
};

static int get_ints(const char **keys, int n, int32_t *out)
{
    int i;
    if (!out) return 1;
    for (i = 0; i < n; i++) out[i] = (int32_t)state_get_int(keys[i], 0);
    return 0;
}

static int set_ints(const char *call, const char **keys, int n, const int32_t *in)
{
    int i;
    if (!in) return 1;
    for (i = 0; i < n; i++) state_set_int(keys[i], in[i]);
    if (n == 8)
        stub_log("%s %d %d %d %d %d %d %d %d", call, in[0], in[1], in[2], in[3], in[4], in[5], in[6], in[7]);
    else if (n == 7)
        stub_log("%s %d %d %d %d %d %d %d", call, in[0], in[1], in[2], in[3], in[4], in[5], in[6]);
    else
        stub_log("%s %d %d %d %d %d %d", call, in[0], in[1], in[2], in[3], in[4], in[5]);
    return 0;
}

static int get_byte(const char *key, unsigned char *out)
{
    if (!out) return 1;
    *out = (unsigned char)state_get_int(key, 0);
    return 0;
}

static int set_byte(const char *call, const char *key, unsigned char v)
{
    state_set_int(key, v);
    stub_log("%s %s=%d", call, key, v);
    return 0;
}

int GetBacklightCTL(int32_t *bkl) { return get_ints(bkl_keys, 8, bkl); }
int SetBacklightCTL(const int32_t *bkl) { return set_ints("SetBacklightCTL", bkl_keys, 8, bkl); }
int SetBacklightCTLN(const int32_t *bkl) { return set_ints("SetBacklightCTLN", bkl_keys, 8, bkl); }
int GetKeyBacklightCTL(int32_t *k) { return get_ints(keybkl_keys, 7, k); }
int SetKeyBacklightCTL(const int32_t *k) { return set_ints("SetKeyBacklightCTL", keybkl_keys, 7, k); }
int SetKeyBacklightCTLN(const int32_t *k) { return set_ints("SetKeyBacklightCTLN", keybkl_keys, 7, k); }

int GetBacklightLV(unsigned char fromAC, unsigned char *level)
{
    return get_byte(fromAC ? "Backlight.ACLevel" : "Backlight.Level", level);
}
int SetBacklightLV(unsigned char fromAC, unsigned char level)
{
    return set_byte("SetBacklightLV", fromAC ? "Backlight.ACLevel" : "Backlight.Level", level);
}
int GetKeylightLV(unsigned char fromAC, unsigned char *level)
{
    return get_byte(fromAC ? "Keylight.ACLevel" : "Keylight.Level", level);
}
int SetKeylightLV(unsigned char fromAC, unsigned char level)
{
    return set_byte("SetKeylightLV", fromAC ? "Keylight.ACLevel" : "Keylight.Level", level);
}

int GetLCDBrightness(unsigned char *level) { return get_byte("LCDBrightness", level); }
int SetLCDBrightness(unsigned char level) { return set_byte("SetLCDBrightness", "LCDBrightness", level); }
int GetKeyBrightness(unsigned char *level) { return get_byte("KeyBrightness", level); }
int SetKeyBrightness(unsigned char level) { return set_byte("SetKeyBrightness", "KeyBrightness", level); }

/* the C# bool arrives as a 4-byte BOOL */
int GetLightSensorPower(int32_t *state)
{
    if (!state) return 1;
    *state = state_get_int("LightSensor.Power", 0) ? 1 : 0;
    return 0;
}
int SetLightSensorPower(int32_t state)
{
    state_set_int("LightSensor.Power", state ? 1 : 0);
    stub_log("SetLightSensorPower %d", state ? 1 : 0);
    return 0;
}

int GetLightSensorLV(int32_t *lv) { return get_ints(sensor_keys, 6, lv); }
int SetLightSensorLV(const int32_t *lv) { return set_ints("SetLightSensorLV", sensor_keys, 6, lv); }
