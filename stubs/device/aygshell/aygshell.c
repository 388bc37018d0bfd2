/* Stand-in for the device's aygshell.dll (the Windows Mobile shell): SHDoneButton. */
#include "../common/state.h"
#include <stdint.h>

int SHDoneButton(intptr_t hwnd, uint32_t state)
{
    stub_log("SHDoneButton %u", state);
    return 1;
}
