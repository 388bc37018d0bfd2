/* Stand-in for coredll.dll's clock calls: SetLocalTime sets the device's clock, which is kept in
 * the device state (LocalTime, "YYYY-MM-DD hh:mm:ss.mmm"; the host clock is never touched),
 * FileTimeToLocalFileTime / FileTimeToSystemTime convert times (the device's time zone is the
 * host's, TZ), and CeRunAppAtTime is the notification that starts a program at a time: the time
 * set for each program is kept as RunAppAtTime.<program file name> ("YYYY-MM-DD hh:mm:ss <path>",
 * empty when cleared with a zero time or NULL). */
#include "../common/state.h"
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <time.h>

typedef struct {
    uint16_t year, month, dayOfWeek, day, hour, minute, second, milliseconds;
} SYSTEMTIME;

#define FILETIME_UNIX_DIFF 11644473600LL /* seconds from 1601-01-01 to 1970-01-01 */

static int valid(const SYSTEMTIME *t)
{
    static const int mdays[] = {31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31};
    return t && t->year >= 1601 && t->year <= 30827 && t->month >= 1 && t->month <= 12 &&
           t->day >= 1 && t->day <= mdays[t->month - 1] && t->hour < 24 && t->minute < 60 &&
           t->second < 60 && t->milliseconds < 1000;
}

static void format_time(const SYSTEMTIME *t, char *out, size_t len)
{
    snprintf(out, len, "%04u-%02u-%02u %02u:%02u:%02u", t->year, t->month, t->day, t->hour, t->minute, t->second);
}

int SetLocalTime(const SYSTEMTIME *t)
{
    char buf[64];
    if (!valid(t)) {
        stub_log("SetLocalTime invalid");
        return 0;
    }
    format_time(t, buf, sizeof buf);
    snprintf(buf + strlen(buf), sizeof buf - strlen(buf), ".%03u", t->milliseconds);
    stub_log("SetLocalTime %s", buf);
    state_set("LocalTime", buf);
    return 1;
}

int FileTimeToLocalFileTime(const int64_t *ft, int64_t *local)
{
    time_t secs;
    struct tm tm;
    if (!ft || !local) return 0;
    secs = (time_t)(*ft / 10000000LL - FILETIME_UNIX_DIFF);
    localtime_r(&secs, &tm);
    *local = *ft + (int64_t)tm.tm_gmtoff * 10000000LL;
    return 1;
}

int FileTimeToSystemTime(const int64_t *ft, SYSTEMTIME *t)
{
    time_t secs;
    struct tm tm;
    if (!ft || !t || *ft < 0) return 0;
    secs = (time_t)(*ft / 10000000LL - FILETIME_UNIX_DIFF);
    if (!gmtime_r(&secs, &tm)) return 0;
    t->year = (uint16_t)(tm.tm_year + 1900);
    t->month = (uint16_t)(tm.tm_mon + 1);
    t->dayOfWeek = (uint16_t)tm.tm_wday;
    t->day = (uint16_t)tm.tm_mday;
    t->hour = (uint16_t)tm.tm_hour;
    t->minute = (uint16_t)tm.tm_min;
    t->second = (uint16_t)tm.tm_sec;
    t->milliseconds = (uint16_t)((*ft / 10000LL) % 1000);
    return 1;
}

int CeRunAppAtTime(const char *app, const SYSTEMTIME *t)
{
    char key[300], value[600], when[64];
    const char *name;
    if (!app || !*app) return 0;
    name = app + strlen(app);
    while (name > app && name[-1] != '\\' && name[-1] != '/') name--;
    snprintf(key, sizeof key, "RunAppAtTime.%s", name);
    if (!t || (!t->year && !t->month && !t->day && !t->hour && !t->minute && !t->second)) {
        stub_log("CeRunAppAtTime %s cleared", app);
        state_set(key, "");
        return 1;
    }
    if (!valid(t)) return 0;
    format_time(t, when, sizeof when);
    snprintf(value, sizeof value, "%s %s", when, app);
    stub_log("CeRunAppAtTime %s", value);
    state_set(key, value);
    return 1;
}
