/* Stand-in for SystemCE.dll's (and SystemMobile.dll's) keypad state calls: the Fn, Alpha and Shift
 * LEDs and the keypad mode state. The states are the device state keys Keypad.Fn, Keypad.Alpha,
 * Keypad.Shift (0 released/off, 1 pressed/on (one-shot), 2 locked), Keypad.Lock (1 = keypad
 * locked), Keypad.Ctrl and Keypad.Alt (0/1), which a run or test sets as pressing the keys would
 * (`./run.sh devctl set Keypad.Shift 1`), then signals the driver's event ChangeKeyStatus
 * (`./run.sh devctl set event.ChangeKeyStatus 1`). Every call returns 0 on success. */
#include "../common/state.h"
#include <string.h>

static int get(const char *key, unsigned char *state)
{
    if (!state) return 1;
    *state = (unsigned char)state_get_int(key, 0);
    return 0;
}

int GetFunctionLedState(unsigned char *state) { return get("Keypad.Fn", state); }
int GetAlphaLedState(unsigned char *state) { return get("Keypad.Alpha", state); }
int GetShiftLedState(unsigned char *state) { return get("Keypad.Shift", state); }
int GetKeypadLockState(unsigned char *state) { return get("Keypad.Lock", state); }

/* keyStatus: [0] Fn, [1] Alpha, [2] Shift, [3] keypad lock, [4] Ctrl, [5] Alt, [6] not used (0) */
int GetKeypadModeState(unsigned char *keyStatus, int size)
{
    static const char *keys[6] = {"Keypad.Fn", "Keypad.Alpha", "Keypad.Shift", "Keypad.Lock", "Keypad.Ctrl", "Keypad.Alt"};
    int i;
    if (!keyStatus || size < 7) return 1;
    memset(keyStatus, 0, (size_t)size);
    for (i = 0; i < 6; i++) keyStatus[i] = (unsigned char)state_get_int(keys[i], 0);
    return 0;
}
