/* Stand-in for the few kernel32 functions that gpdiag calls off Windows. Preload it
   (LD_PRELOAD): Mono resolves kernel32.dll's functions from the process itself. */
#include <stdint.h>
#include <time.h>

typedef int BOOL;
typedef struct { uint32_t dwLowDateTime, dwHighDateTime; } FILETIME;
typedef struct {
    uint16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
} SYSTEMTIME;

#define TICKS_PER_SECOND 10000000LL
/* Seconds from 1601-01-01 to 1970-01-01 */
#define EPOCH_DIFFERENCE 11644473600LL

static int64_t ticks_of(const FILETIME *ft)
{
    return (int64_t)(((uint64_t)ft->dwHighDateTime << 32) | ft->dwLowDateTime);
}

/* UTC to local time, with the offset that applies at that moment. */
BOOL FileTimeToLocalFileTime(const FILETIME *utc, FILETIME *local)
{
    int64_t ticks = ticks_of(utc);
    if (ticks < 0)
        return 0;
    time_t seconds = (time_t)(ticks / TICKS_PER_SECOND - EPOCH_DIFFERENCE);
    struct tm parts;
    if (localtime_r(&seconds, &parts) == NULL)
        return 0;
    uint64_t result = (uint64_t)(ticks + (int64_t)parts.tm_gmtoff * TICKS_PER_SECOND);
    local->dwLowDateTime = (uint32_t)result;
    local->dwHighDateTime = (uint32_t)(result >> 32);
    return 1;
}

/* 100-ns ticks since 1601 to calendar fields. */
BOOL FileTimeToSystemTime(const FILETIME *ft, SYSTEMTIME *st)
{
    int64_t ticks = ticks_of(ft);
    if (ticks < 0)
        return 0;
    int64_t days = ticks / (TICKS_PER_SECOND * 86400);
    int64_t rest = ticks % (TICKS_PER_SECOND * 86400);
    /* 1601-01-01 was a Monday; 0 is Sunday. */
    st->wDayOfWeek = (uint16_t)((days + 1) % 7);
    /* Civil date from days, counted in 400-year eras starting on 1600-03-01. */
    int64_t z = days + 306;
    int64_t era = z / 146097;
    int64_t doe = z - era * 146097;
    int64_t yoe = (doe - doe / 1460 + doe / 36524 - doe / 146096) / 365;
    int64_t doy = doe - (365 * yoe + yoe / 4 - yoe / 100);
    int64_t mp = (5 * doy + 2) / 153;
    int64_t month = mp < 10 ? mp + 3 : mp - 9;
    st->wYear = (uint16_t)(1600 + yoe + era * 400 + (month <= 2));
    st->wMonth = (uint16_t)month;
    st->wDay = (uint16_t)(doy - (153 * mp + 2) / 5 + 1);
    st->wHour = (uint16_t)(rest / (TICKS_PER_SECOND * 3600));
    st->wMinute = (uint16_t)(rest / (TICKS_PER_SECOND * 60) % 60);
    st->wSecond = (uint16_t)(rest / TICKS_PER_SECOND % 60);
    st->wMilliseconds = (uint16_t)(rest / 10000 % 1000);
    return 1;
}

/* Memory handed out as an HGLOBAL by the stand-ins is fixed: its handle is its address. */
void *GlobalLock(void *hMem)
{
    return hMem;
}

BOOL GlobalUnlock(void *hMem)
{
    (void)hMem;
    return 0;
}
