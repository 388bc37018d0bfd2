/* Stand-in for SystemCE.dll's (and SystemMobile.dll's) motion-sensor calls: the G-sensor (power,
 * readings, calibration, the orientation and auto-suspend switches), the e-compass (power, a
 * calibration session started with 1 and ended with 0) and the gyroscope (power, calibration).
 * Everything is kept in the device state: GSensorPower, ECompassPower, GyroscopePower,
 * GSensorOrientation, GSensorAutoSuspend, ECompassCalibrating, and <Sensor>Calibrations counts the
 * calibrations done. The G-sensor reading is GSensorX/GSensorY/GSensorZ (in g), which a test or
 * devctl sets as tilting the terminal would. Every call returns 0 on success (the API's rule);
 * a sensor that is not fitted (GetDeviceIdItemNum 21/24/25 = 0) or not powered fails with 1. */
#include "../common/state.h"
#include <stdio.h>
#include <stdlib.h>

int GetDeviceIdItemNum(int item);

static int fitted(int item) { return GetDeviceIdItemNum(item) > 0; }

static int set_power(const char *key, int item, int on)
{
    stub_log("%s %d", key, on);
    if (!fitted(item)) return 1;
    state_set_int(key, on ? 1 : 0);
    return 0;
}

static int powered(const char *key, int item) { return fitted(item) && state_get_int(key, 0) == 1; }

static void count_calibration(const char *key)
{
    state_set_int(key, state_get_int(key, 0) + 1);
}

int SetGSensorPower(int state) { return set_power("GSensorPower", 21, state); }
int SetECompassPower(int state) { return set_power("ECompassPower", 24, state); }
int SetGyroscopePower(int state) { return set_power("GyroscopePower", 25, state); }

int CalibrateGSensor(void)
{
    stub_log("CalibrateGSensor");
    if (!powered("GSensorPower", 21)) return 1;
    count_calibration("GSensorCalibrations");
    return 0;
}

/* 1 starts a calibration session (the user turns the terminal about its three axes), 0 ends it */
int CalibrateECompass(int onOff)
{
    stub_log("CalibrateECompass %d", onOff);
    if (!powered("ECompassPower", 24)) return 1;
    if (onOff) {
        state_set_int("ECompassCalibrating", 1);
        return 0;
    }
    if (state_get_int("ECompassCalibrating", 0) != 1) return 1;
    state_set_int("ECompassCalibrating", 0);
    count_calibration("ECompassCalibrations");
    return 0;
}

int CalibrateGyroscope(void)
{
    stub_log("CalibrateGyroscope");
    if (!powered("GyroscopePower", 25)) return 1;
    count_calibration("GyroscopeCalibrations");
    return 0;
}

/* x, y, z in g */
int GetGSensorData(float *data)
{
    char buf[32];
    static const char *keys[3] = {"GSensorX", "GSensorY", "GSensorZ"};
    int i;
    if (!data || !powered("GSensorPower", 21)) return 1;
    for (i = 0; i < 3; i++) {
        data[i] = state_get(keys[i], buf, sizeof buf) ? strtof(buf, NULL) : 0;
    }
    return 0;
}

static int get_value(const char *key, unsigned int *state)
{
    if (!state || !fitted(21)) return 1;
    *state = (unsigned int)state_get_int(key, 0);
    return 0;
}

static int set_value(const char *key, unsigned int state)
{
    stub_log("%s %u", key, state);
    if (!fitted(21)) return 1;
    state_set_int(key, state);
    return 0;
}

int GetGSensorOrientation(unsigned int *state) { return get_value("GSensorOrientation", state); }
int SetGSensorOrientation(unsigned int state) { return set_value("GSensorOrientation", state); }
int GetGSensorAutoSuspend(unsigned int *state) { return get_value("GSensorAutoSuspend", state); }
int SetGSensorAutoSuspend(unsigned int state) { return set_value("GSensorAutoSuspend", state); }
