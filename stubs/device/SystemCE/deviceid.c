/* Stand-in for SystemCE.dll's GetDeviceIdItemNum: the terminal's hardware identity items, in the
 * order of the Device.did bytes (0 Scanner, 1 RFID, 2 Bluetooth, 3 WIFI, 4 Camera, 5 Keyboard,
 * 6 LCD, 7 WWAN, 8 GPS, ... 21 G-sensor, 22 light sensor, 23 P-sensor, 24 e-compass, 25 gyroscope).
 * Each item's value is the key DeviceIdItem<N> (device.ini, or set in the state); 0 = not fitted. */
#include "../common/state.h"
#include <stdio.h>

int GetDeviceIdItemNum(int item)
{
    char key[32];
    if (item < 0 || item > 25) return 0;
    snprintf(key, sizeof key, "DeviceIdItem%d", item);
    return (int)state_get_int(key, 0);
}
