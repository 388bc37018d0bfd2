/* Stand-in for SystemSoftReset of the device's SystemCE.dll / SystemMobile.dll (used by
 * 008_ComPortMappingNet after a COM port mapping change): the device does not restart here; the
 * reset is logged and counted in the device state (SoftResetCount). Returns 0 (success). */
#include "../common/state.h"

int SystemSoftReset(void)
{
    long n = state_get_int("SoftResetCount", 0) + 1;
    state_set_int("SoftResetCount", n);
    stub_log("SystemSoftReset %ld", n);
    return 0;
}
