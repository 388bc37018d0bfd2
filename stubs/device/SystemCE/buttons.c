/* Stand-in for the key table of the device API SystemCE.dll (also loaded as SystemMobile.dll), the
 * calls of the ButtonAssignment program (007) and of the settings agents:
 *   GetKeypadType, GetButtonSettings / SetButtonSettings (one entry per key scan code (CID) and
 *   keypad mode: flag, code, modifier, lock, ext), GetGSensorRotateMode / SetGSensorRotateMode,
 *   GetKeypadMode / SetKeypadMode (the OEM code of the Taurus blue/orange keys), and the
 *   HummingBird calls GetButtonAssignment / SetButtonAssignment.
 * A key that was never set answers its factory setting, from the tables below (one per product
 * family and keypad layout: "CID:mode:flag:code:modifier", CID in hex); what a program sets is
 * kept in the device state as Button.<CID>.<mode>=flag,code,modifier,lock,ext, so a reset of the
 * prefix "Button." brings the factory table back. The layout is the device key KeypadType (0
 * numeric, 2 QWERTY; Taurus 3 Key30, 4 Key38, 5..7 Key53), the family comes from DevDesc (CP55...
 * for the CP55, else CP60; layouts 3..7 are the Taurus ones). Return codes as the device's: 0
 * success, 1 key CID out of range, 2 key mode out of range, 7104 invalid key code, 18 no data,
 * 87 parameter mismatch. */
#include "../common/state.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static const struct { const char *family; int layout; const char *keys; } factory[] = {
    { "CP60", 0, /* Numeric */
      "1:0:11:0:0 2:0:12:0:0 FE:0:3:254:0 3:0:3:253:0 D:0:3:252:0 15:0:10:0:0 4:0:5:0:0 5:0:4:0:0 "
      "9:0:0:37:0 A:0:0:38:0 B:0:0:40:0 C:0:0:39:0 10:0:0:27:0 1C:0:0:8:0 18:0:0:9:0 24:0:0:13:0 "
      "28:0:0:106:0 29:0:0:189:0 2B:0:0:190:0 2C:0:0:51:1 11:0:0:49:0 12:0:0:50:0 13:0:0:51:0 "
      "19:0:0:52:0 1A:0:0:53:0 1B:0:0:54:0 21:0:0:55:0 22:0:0:56:0 23:0:0:57:0 2A:0:0:48:0 "
      "1:1:0:91:0 2:1:0:117:0 9:1:0:36:0 A:1:0:33:0 B:1:0:34:0 C:1:0:35:0 10:1:0:27:0 1C:1:9:0:0 "
      "18:1:0:9:0 24:1:0:13:0 28:1:7:0:0 2C:1:8:0:0 11:1:0:112:0 12:1:0:113:0 13:1:0:114:0 "
      "19:1:0:115:0 1A:1:0:116:0 1B:1:0:117:0 21:1:0:118:0 22:1:0:119:0 23:1:0:120:0 29:1:0:121:0 "
      "2A:1:0:122:0 2B:1:0:123:0 "
    },
    { "CP60", 2, /* QWERTY */
      "1:0:11:0:0 2:0:12:0:0 FE:0:3:254:0 3:0:3:253:0 D:0:3:252:0 15:0:10:0:0 4:0:5:0:0 5:0:4:0:0 "
      "9:0:0:37:0 A:0:0:38:0 B:0:0:40:0 C:0:0:39:0 18:0:0:9:0 1C:0:0:8:0 10:0:0:27:0 11:0:0:32:0 "
      "24:0:0:13:0 3F:0:0:50:1 21:0:0:55:1 22:0:0:190:0 23:0:0:188:0 30:0:0:65:0 3C:0:0:66:0 "
      "3A:0:0:67:0 32:0:0:68:0 2A:0:0:69:0 33:0:0:70:0 34:0:0:71:0 35:0:0:72:0 2F:0:0:73:0 "
      "36:0:0:74:0 37:0:0:75:0 27:0:0:76:0 3E:0:0:77:0 3D:0:0:78:0 25:0:0:79:0 26:0:0:80:0 "
      "28:0:0:81:0 2B:0:0:82:0 31:0:0:83:0 2C:0:0:84:0 2E:0:0:85:0 3B:0:0:86:0 29:0:0:87:0 "
      "39:0:0:88:0 2D:0:0:89:0 38:0:0:90:0 1:1:0:91:0 2:1:0:117:0 9:1:0:36:0 A:1:0:33:0 "
      "B:1:0:34:0 C:1:0:35:0 18:1:0:9:0 1C:1:0:8:0 10:1:0:27:0 11:1:0:32:0 24:1:0:13:0 22:1:7:0:0 "
      "23:1:8:0:0 28:1:0:112:0 29:1:0:113:0 2A:1:0:114:0 2B:1:0:115:0 2C:1:0:116:0 2D:1:0:117:0 "
      "2E:1:0:118:0 2F:1:0:119:0 25:1:0:120:0 26:1:0:121:0 30:1:0:122:0 31:1:0:123:0 32:1:0:124:0 "
      "33:1:0:125:0 34:1:0:126:0 35:1:0:127:0 36:1:0:128:0 37:1:0:129:0 27:1:0:130:0 38:1:0:131:0 "
      "39:1:0:132:0 3A:1:0:133:0 3B:1:0:134:0 3C:1:0:135:0 "
    },
    { "CP55", 0, /* Numeric */
      "A:0:11:0:0 22:0:12:0:0 B:0:0:36:0 23:0:13:0:0 10:0:3:254:0 9:0:3:253:0 8:0:3:252:0 "
      "11:0:6:0:0 0:0:5:0:0 1:0:4:0:0 12:0:0:37:0 1B:0:0:39:0 1A:0:0:38:0 13:0:0:40:0 2:0:0:27:0 "
      "24:0:0:9:0 1C:0:0:13:0 1D:0:0:8:0 F:0:0:106:0 17:0:0:51:1 4:0:0:49:0 C:0:0:50:0 "
      "14:0:0:51:0 5:0:0:52:0 D:0:0:53:0 15:0:0:54:0 6:0:0:55:0 E:0:0:56:0 16:0:0:57:0 7:0:0:48:0 "
      "1E:0:0:16:0 A:1:0:91:0 22:1:0:117:0 2:1:0:27:0 24:1:0:9:0 1D:1:0:8:0 1C:1:0:13:0 "
      "12:1:0:36:0 1B:1:0:35:0 1A:1:0:33:0 13:1:0:34:0 4:1:0:112:0 C:1:0:113:0 14:1:0:114:0 "
      "5:1:0:115:0 D:1:0:116:0 15:1:0:117:0 6:1:0:118:0 E:1:0:119:0 16:1:0:120:0 7:1:0:121:0 "
      "B:1:0:122:0 23:1:0:123:0 1E:1:0:16:0 "
    },
    { "CP55", 2, /* QWERTY */
      "A:0:11:0:0 22:0:12:0:0 B:0:0:36:0 23:0:13:0:0 10:0:3:254:0 9:0:3:253:0 8:0:3:252:0 "
      "11:0:6:0:0 0:0:5:0:0 1:0:4:0:0 12:0:0:37:0 1B:0:0:39:0 1A:0:0:38:0 13:0:0:40:0 2:0:0:27:0 "
      "2A:0:0:9:0 3F:0:0:8:0 1F:0:0:32:0 2F:0:0:13:0 3A:0:0:52:1 37:0:0:50:1 7:0:0:189:1 "
      "F:0:0:55:1 5:0:0:65:0 2E:0:0:66:0 1E:0:0:67:0 15:0:0:68:0 14:0:0:69:0 1D:0:0:70:0 "
      "25:0:0:71:0 2D:0:0:72:0 3C:0:0:73:0 35:0:0:74:0 3D:0:0:75:0 32:0:0:76:0 3E:0:0:77:0 "
      "36:0:0:78:0 33:0:0:79:0 3B:0:0:80:0 4:0:0:81:0 1C:0:0:82:0 D:0:0:83:0 24:0:0:84:0 "
      "34:0:0:85:0 26:0:0:86:0 C:0:0:87:0 16:0:0:88:0 2C:0:0:89:0 E:0:0:90:0 6:0:0:16:0 "
      "17:0:0:17:0 27:0:0:18:0 A:1:0:91:0 22:1:0:117:0 12:1:0:36:0 1B:1:0:35:0 1A:1:0:33:0 "
      "13:1:0:34:0 2:1:0:27:0 2A:1:0:9:0 3F:1:0:8:0 1F:1:0:32:0 2F:1:0:13:0 C:1:0:112:0 "
      "14:1:0:113:0 1C:1:0:114:0 D:1:0:115:0 15:1:0:116:0 1D:1:0:117:0 E:1:0:118:0 16:1:0:119:0 "
      "1E:1:0:120:0 F:1:0:121:0 B:1:0:122:0 23:1:0:123:0 6:1:0:16:0 17:1:0:17:0 27:1:0:18:0 "
    },
    { "Taurus", 3, /* Key30 */
      "0:0:0:125:0 3:0:0:126:0 FE:0:3:254:0 FD:0:3:253:0 FC:0:3:252:0 5:0:0:37:0 1:0:0:38:0 "
      "2:0:0:40:0 6:0:0:39:0 33:0:0:27:0 7:0:0:32:0 20:0:0:8:0 32:0:0:13:0 31:0:0:190:0 "
      "2C:0:0:49:0 2D:0:0:50:0 2E:0:0:51:0 29:0:0:52:0 2A:0:0:53:0 2B:0:0:54:0 25:0:0:55:0 "
      "26:0:0:56:0 27:0:0:57:0 30:0:0:48:0 35:0:0:112:0 37:0:0:113:0 36:0:0:114:0 38:0:0:115:0 "
      "0:1:0:125:0 3:1:0:126:0 5:1:0:36:0 1:1:0:33:0 2:1:0:34:0 6:1:0:35:0 33:1:0:27:0 7:1:0:91:0 "
      "20:1:9:0:0 32:1:0:13:0 2C:1:0:120:0 2D:1:0:121:0 2E:1:0:122:0 29:1:0:123:0 2A:1:7:0:0 "
      "2B:1:5:0:0 25:1:0:189:0 26:1:8:0:0 27:1:4:0:0 35:1:0:116:0 37:1:0:117:0 36:1:0:118:0 "
      "38:1:0:119:0 "
    },
    { "Taurus", 4, /* Key38 */
      "0:0:0:125:0 3:0:0:126:0 FE:0:3:254:0 FD:0:3:253:0 FC:0:3:252:0 5:0:0:37:0 1:0:0:38:0 "
      "2:0:0:40:0 6:0:0:39:0 33:0:0:27:0 20:0:0:32:0 24:0:0:8:0 32:0:0:13:0 31:0:0:188:0 "
      "2F:0:0:190:0 25:0:0:49:0 26:0:0:50:0 27:0:0:51:0 29:0:0:52:0 2A:0:0:53:0 2B:0:0:54:0 "
      "2C:0:0:55:0 2D:0:0:56:0 2E:0:0:57:0 30:0:0:48:0 35:0:0:112:0 36:0:0:113:0 37:0:0:114:0 "
      "38:0:0:115:0 39:0:0:116:0 3A:0:0:117:0 3B:0:0:118:0 3C:0:0:119:0 3D:0:0:120:0 3E:0:0:121:0 "
      "0:1:0:125:0 3:1:0:126:0 5:1:0:36:0 1:1:0:33:0 2:1:0:34:0 6:1:0:35:0 20:1:0:91:0 24:1:9:0:0 "
      "33:1:0:27:0 32:1:0:13:0 35:1:0:122:0 36:1:0:123:0 37:1:0:124:0 38:1:0:125:0 3A:1:7:0:0 "
      "3B:1:5:0:0 3D:1:8:0:0 3E:1:4:0:0 "
    },
    { "Taurus", 5, /* Key53VT */
      "0:0:0:125:0 3:0:0:126:0 FE:0:3:254:0 FD:0:3:253:0 FC:0:3:252:0 5:0:0:37:0 1:0:0:38:0 "
      "2:0:0:40:0 6:0:0:39:0 4:0:0:27:0 20:0:0:32:0 24:0:0:8:0 32:0:0:13:0 31:0:0:106:0 "
      "2F:0:0:190:0 8:0:0:65:0 9:0:0:66:0 A:0:0:67:0 C:0:0:68:0 D:0:0:69:0 E:0:0:70:0 F:0:0:71:0 "
      "10:0:0:72:0 11:0:0:73:0 12:0:0:74:0 13:0:0:75:0 14:0:0:76:0 15:0:0:77:0 16:0:0:78:0 "
      "17:0:0:79:0 18:0:0:80:0 19:0:0:81:0 1A:0:0:82:0 1B:0:0:83:0 1C:0:0:84:0 1D:0:0:85:0 "
      "1E:0:0:86:0 1F:0:0:87:0 21:0:0:88:0 22:0:0:89:0 23:0:0:90:0 25:0:0:49:0 26:0:0:50:0 "
      "27:0:0:51:0 29:0:0:52:0 2A:0:0:53:0 2B:0:0:54:0 2C:0:0:55:0 2D:0:0:56:0 2E:0:0:57:0 "
      "30:0:0:48:0 "
    },
    { "Taurus", 6, /* Key53TN5250 */
      "0:0:0:125:0 3:0:0:126:0 FE:0:3:254:0 FD:0:3:253:0 FC:0:3:252:0 5:0:0:37:0 1:0:0:38:0 "
      "2:0:0:40:0 6:0:0:39:0 4:0:0:27:0 20:0:0:32:0 24:0:0:8:0 32:0:0:13:0 31:0:0:106:0 "
      "2F:0:0:190:0 8:0:0:65:0 9:0:0:66:0 A:0:0:67:0 C:0:0:68:0 D:0:0:69:0 E:0:0:70:0 F:0:0:71:0 "
      "10:0:0:72:0 11:0:0:73:0 12:0:0:74:0 13:0:0:75:0 14:0:0:76:0 15:0:0:77:0 16:0:0:78:0 "
      "17:0:0:79:0 18:0:0:80:0 19:0:0:81:0 1A:0:0:82:0 1B:0:0:83:0 1C:0:0:84:0 1D:0:0:85:0 "
      "1E:0:0:86:0 1F:0:0:87:0 21:0:0:88:0 22:0:0:89:0 23:0:0:90:0 25:0:0:49:0 26:0:0:50:0 "
      "27:0:0:51:0 29:0:0:52:0 2A:0:0:53:0 2B:0:0:54:0 2C:0:0:55:0 2D:0:0:56:0 2E:0:0:57:0 "
      "30:0:0:48:0 "
    },
    { "Taurus", 7, /* Key53TN3270 */
      "0:0:0:125:0 3:0:0:126:0 FE:0:3:254:0 FD:0:3:253:0 FC:0:3:252:0 5:0:0:37:0 1:0:0:38:0 "
      "2:0:0:40:0 6:0:0:39:0 4:0:0:27:0 20:0:0:32:0 24:0:0:8:0 32:0:0:13:0 31:0:0:106:0 "
      "2F:0:0:190:0 8:0:0:65:0 9:0:0:66:0 A:0:0:67:0 C:0:0:68:0 D:0:0:69:0 E:0:0:70:0 F:0:0:71:0 "
      "10:0:0:72:0 11:0:0:73:0 12:0:0:74:0 13:0:0:75:0 14:0:0:76:0 15:0:0:77:0 16:0:0:78:0 "
      "17:0:0:79:0 18:0:0:80:0 19:0:0:81:0 1A:0:0:82:0 1B:0:0:83:0 1C:0:0:84:0 1D:0:0:85:0 "
      "1E:0:0:86:0 1F:0:0:87:0 21:0:0:88:0 22:0:0:89:0 23:0:0:90:0 25:0:0:49:0 26:0:0:50:0 "
      "27:0:0:51:0 29:0:0:52:0 2A:0:0:53:0 2B:0:0:54:0 2C:0:0:55:0 2D:0:0:56:0 2E:0:0:57:0 "
      "30:0:0:48:0 "
    },
};

/* HummingBird (GetButtonAssignment): button id and key code */
static const int hummingbird_keys[][2] = {
    {0x7, 35}, {0x8, 36}, {0x1, 3}, {0x2, 3}, {0x20, 23}, {0x28, 67}, {0x29, 68},
    {27, 998},  /* the whole keypad: 997 locks it, 998 unlocks it (UpdateAgent 027) */
};

static int keypad_layout(void) { return (int)state_get_int("KeypadType", -1); }

static const char *keys_of_layout(int layout)
{
    char desc[64];
    const char *fam = "CP60";
    unsigned i;
    state_get("DevDesc", desc, sizeof desc);
    if (layout >= 3) fam = "Taurus";
    else if (strncmp(desc, "CP55", 4) == 0) fam = "CP55";
    for (i = 0; i < sizeof factory / sizeof factory[0]; i++)
        if (factory[i].layout == layout && strcmp(factory[i].family, fam) == 0) return factory[i].keys;
    return NULL;
}

/* the factory setting of a key; 0 when the layout has no such key */
static int factory_key(int cid, int mode, int *flag, int *code, int *modifier)
{
    const char *p = keys_of_layout(keypad_layout());
    unsigned c;
    int m, f, k, mo, n;
    if (!p) return 0;
    while (sscanf(p, "%x:%d:%d:%d:%d%n", &c, &m, &f, &k, &mo, &n) == 5) {
        if ((int)c == cid && m == mode) {
            *flag = f; *code = k; *modifier = mo;
            return 1;
        }
        p += n;
    }
    return 0;
}

int GetKeypadType(int *keypadlayout)
{
    if (!keypadlayout) return 87;
    if (keypad_layout() < 0) return 18;
    *keypadlayout = keypad_layout();
    return 0;
}

int GetButtonSettings(int keyCID, int keyMode, int *keyFlag, int *keyCode, int *keyModifier, int *keyLock, uint16_t *keyExt)
{
    char key[48], value[512];
    int flag = 0, code = 0, modifier = 0, lock = 0, n = 0;
    const char *ext = "";
    if (!keyFlag || !keyCode || !keyModifier || !keyLock) return 87;
    if (keyMode < 0 || keyMode > 1) return 2;
    if (!factory_key(keyCID, keyMode, &flag, &code, &modifier)) return 1;
    snprintf(key, sizeof key, "Button.%X.%d", keyCID, keyMode);
    if (state_get(key, value, sizeof value) &&
        sscanf(value, "%d,%d,%d,%d,%n", &flag, &code, &modifier, &lock, &n) == 4 && n > 0)
        ext = value + n;
    *keyFlag = flag; *keyCode = code; *keyModifier = modifier; *keyLock = lock;
    if (keyExt) utf8_to_wcs16(ext, keyExt, 255);
    return 0;
}

int SetButtonSettings(int keyCID, int keyMode, int keyFlag, int keyCode, int keyModifier, int keyLock, const char *keyExt)
{
    char key[48], value[512];
    int f, c, m;
    if (keyMode < 0 || keyMode > 1) return 2;
    if (!factory_key(keyCID, keyMode, &f, &c, &m)) return 1;
    if (keyFlag < 0 || keyFlag > 13 || keyCode < 0 || keyCode > 255) return 7104;
    snprintf(key, sizeof key, "Button.%X.%d", keyCID, keyMode);
    snprintf(value, sizeof value, "%d,%d,%d,%d,%s", keyFlag, keyCode, keyModifier, keyLock ? 1 : 0, keyExt ? keyExt : "");
    state_set(key, value);
    stub_log("SetButtonSettings CID=%X mode=%d flag=%d code=%d modifier=%d lock=%d ext=%s",
             keyCID, keyMode, keyFlag, keyCode, keyModifier, keyLock ? 1 : 0, keyExt ? keyExt : "");
    return 0;
}

/* G-sensor rotation per mode (1 portrait, 2 landscape, 4 signature): GSensorRotate.<mode> */
int GetGSensorRotateMode(int *state, int mode)
{
    char key[32];
    if (!state || mode < 0 || mode > 4 || mode == 3) return 87;
    snprintf(key, sizeof key, "GSensorRotate.%d", mode);
    *state = state_get_int(key, 0) ? 1 : 0;
    return 0;
}

int SetGSensorRotateMode(int state, int mode)
{
    char key[32];
    if (mode < 0 || mode > 4 || mode == 3) return 87;
    snprintf(key, sizeof key, "GSensorRotate.%d", mode);
    state_set_int(key, state ? 1 : 0);
    stub_log("SetGSensorRotateMode mode=%d state=%d", mode, state ? 1 : 0);
    return 0;
}

/* OEM code mode of the Taurus colour keys (1 blue, 2 orange): KeypadMode.<key> */
int GetKeypadMode(int key, int *mode)
{
    char name[32];
    if (!mode || key < 1 || key > 2) return 87;
    snprintf(name, sizeof name, "KeypadMode.%d", key);
    *mode = (int)state_get_int(name, 0);
    return 0;
}

int SetKeypadMode(int key, int mode)
{
    char name[32];
    if (key < 1 || key > 2) return 87;
    snprintf(name, sizeof name, "KeypadMode.%d", key);
    state_set_int(name, mode);
    stub_log("SetKeypadMode key=%d mode=%d", key, mode);
    return 0;
}

/* HummingBird: ButtonAssignment.<id>=code,text (997 locked; 998 is written before a new code) */
int GetButtonAssignment(int buttonID, int *keyCode, uint16_t *buffer)
{
    char key[48], value[512];
    int code = -1, n = 0;
    unsigned i;
    const char *text = "";
    if (!keyCode) return 87;
    for (i = 0; i < sizeof hummingbird_keys / sizeof hummingbird_keys[0]; i++)
        if (hummingbird_keys[i][0] == buttonID) code = hummingbird_keys[i][1];
    if (code < 0) return 1;
    snprintf(key, sizeof key, "ButtonAssignment.%X", buttonID);
    if (state_get(key, value, sizeof value) && sscanf(value, "%d,%n", &code, &n) == 1 && n > 0)
        text = value + n;
    *keyCode = code;
    if (buffer) utf8_to_wcs16(text, buffer, 260);
    return 0;
}

int SetButtonAssignment(int buttonID, int keyCode, const char *buffer)
{
    char key[48], value[512];
    unsigned i;
    int known = 0;
    for (i = 0; i < sizeof hummingbird_keys / sizeof hummingbird_keys[0]; i++)
        if (hummingbird_keys[i][0] == buttonID) known = 1;
    if (!known) return 1;
    snprintf(key, sizeof key, "ButtonAssignment.%X", buttonID);
    snprintf(value, sizeof value, "%d,%s", keyCode, buffer ? buffer : "");
    state_set(key, value);
    stub_log("SetButtonAssignment id=%X code=%d text=%s", buttonID, keyCode, buffer ? buffer : "");
    return 0;
}
