/* Stand-in for coredll.dll's battery, memory and storage calls (the ShareLib device API, 005):
 * GetSystemPowerStatusEx (device state BatteryLifePercent, ACLineStatus), GetSystemMemoryDivision
 * and GlobalMemoryStatus (StorePages, RamPages, PageSize; TotalPhys, AvailPhys), and
 * GetDiskFreeSpaceEx, which measures the device folder it is given (\ is the machine's root, as
 * MONO_IOMAP maps device paths). */
#include "../common/state.h"
#include <stdint.h>
#include <string.h>
#include <sys/statvfs.h>

/* SYSTEM_POWER_STATUS_EX */
struct power_status {
    uint8_t ACLineStatus, BatteryFlag, BatteryLifePercent, Reserved1;
    uint32_t BatteryLifeTime, BatteryFullLifeTime;
    uint8_t Reserved2, BackupBatteryFlag, BackupBatteryLifePercent, Reserved3;
    uint32_t BackupBatteryLifeTime, BackupBatteryFullLifeTime;
};

int GetSystemPowerStatusEx(struct power_status *st, int update)
{
    long pct;
    if (!st) return 0;
    memset(st, 0, sizeof *st);
    pct = state_get_int("BatteryLifePercent", 255);
    st->ACLineStatus = (uint8_t)state_get_int("ACLineStatus", 255);
    st->BatteryLifePercent = (uint8_t)pct;
    /* BATTERY_FLAG_HIGH 1, LOW 2, CRITICAL 4, CHARGING 8, UNKNOWN 255 */
    st->BatteryFlag = pct > 100 ? 255 : pct > 66 ? 1 : pct > 10 ? 2 : 4;
    if (st->ACLineStatus == 1 && pct < 100) st->BatteryFlag |= 8;
    st->BatteryLifeTime = st->BatteryFullLifeTime = 0xFFFFFFFF;
    st->BackupBatteryFlag = 255;
    st->BackupBatteryLifePercent = 255;
    st->BackupBatteryLifeTime = st->BackupBatteryFullLifeTime = 0xFFFFFFFF;
    return 1;
}

int GetSystemMemoryDivision(uint32_t *storePages, uint32_t *ramPages, uint32_t *pageSize)
{
    if (!storePages || !ramPages || !pageSize) return 0;
    *storePages = (uint32_t)state_get_int("StorePages", 0);
    *ramPages = (uint32_t)state_get_int("RamPages", 0);
    *pageSize = (uint32_t)state_get_int("PageSize", 4096);
    return 1;
}

/* MEMORYSTATUS */
struct memory_status {
    uint32_t dwLength, dwMemoryLoad, dwTotalPhys, dwAvailPhys, dwTotalPageFile, dwAvailPageFile,
        dwTotalVirtual, dwAvailVirtual;
};

void GlobalMemoryStatus(struct memory_status *ms)
{
    if (!ms) return;
    memset(ms, 0, sizeof *ms);
    ms->dwLength = sizeof *ms;
    ms->dwTotalPhys = (uint32_t)state_get_int("TotalPhys", 0);
    ms->dwAvailPhys = (uint32_t)state_get_int("AvailPhys", 0);
    if (ms->dwTotalPhys) ms->dwMemoryLoad = (uint32_t)(100 - (uint64_t)ms->dwAvailPhys * 100 / ms->dwTotalPhys);
    ms->dwTotalVirtual = 0x02000000;
    ms->dwAvailVirtual = 0x01000000;
}

/* the path comes as UTF-16 (CharSet.Unicode) */
int GetDiskFreeSpaceEx(const uint16_t *dir, uint64_t *freeAvail, uint64_t *total, uint64_t *totalFree)
{
    char path[512], *p;
    struct statvfs sv;
    wcs16_to_utf8(dir, path, sizeof path);
    for (p = path; *p; p++) if (*p == '\\') *p = '/';
    if (!path[0]) strcpy(path, "/");
    if (statvfs(path, &sv) != 0) return 0;
    if (freeAvail) *freeAvail = (uint64_t)sv.f_bavail * sv.f_frsize;
    if (total) *total = (uint64_t)sv.f_blocks * sv.f_frsize;
    if (totalFree) *totalFree = (uint64_t)sv.f_bfree * sv.f_frsize;
    return 1;
}
