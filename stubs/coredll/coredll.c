/* Stand-in for the Windows CE system library coredll.dll: only the calls the program makes.
 * Built by App.csproj with gcc as libcoredll.so and mapped by App.exe.config's <dllmap> entries.
 * GetSystemTime reads the machine clock; SetSystemTime leaves the clock alone; PlaySound, GetDC,
 * BitBlt and ReleaseDC stand for the device's sound and screen and do nothing. */
#include <stdint.h>
#include <time.h>
#include <sys/time.h>

typedef struct { uint16_t year, month, dayOfWeek, day, hour, minute, second, milliseconds; } SYSTEMTIME;

void GetSystemTime(SYSTEMTIME *st)
{
    struct timeval tv;
    struct tm t;
    gettimeofday(&tv, 0);
    gmtime_r(&tv.tv_sec, &t);
    st->year = (uint16_t)(t.tm_year + 1900);
    st->month = (uint16_t)(t.tm_mon + 1);
    st->dayOfWeek = (uint16_t)t.tm_wday;
    st->day = (uint16_t)t.tm_mday;
    st->hour = (uint16_t)t.tm_hour;
    st->minute = (uint16_t)t.tm_min;
    st->second = (uint16_t)t.tm_sec;
    st->milliseconds = (uint16_t)(tv.tv_usec / 1000);
}

uint32_t SetSystemTime(const SYSTEMTIME *st) { (void)st; return 1; }

int PlaySound(const void *sound, void *module, int flags) { (void)sound; (void)module; (void)flags; return 1; }

void *GetDC(void *hwnd) { (void)hwnd; return (void *)1; }

int ReleaseDC(void *hwnd, void *hdc) { (void)hwnd; (void)hdc; return 1; }

int BitBlt(void *dst, int x, int y, int w, int h, void *src, int sx, int sy, uint32_t rop)
{
    (void)dst; (void)x; (void)y; (void)w; (void)h; (void)src; (void)sx; (void)sy; (void)rop;
    return 1;
}
