/* Stand-in for SystemCE.dll's (and SystemMobile.dll's) GetGSensorRotate / SetGSensorRotate: the
 * screen's auto-rotation by the G-sensor on (1) or off (0), the device state GSensorRotate. */
#include "../common/state.h"

int GetGSensorRotate(int *state)
{
    if (!state) return 1;
    *state = state_get_int("GSensorRotate", 0) != 0;
    return 0;
}

int SetGSensorRotate(int state)
{
    stub_log("SetGSensorRotate %d", state != 0);
    state_set_int("GSensorRotate", state != 0);
    return 0;
}
