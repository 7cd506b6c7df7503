/* Stand-in for the Windows CE system library coredll.dll: only the calls the program makes.
 * Built by App.csproj with gcc as libcoredll.so (linked with Xlib and libgdiplus) and mapped by
 * App.exe.config's <dllmap> entries. GetSystemTime reads the machine clock; SetSystemTime leaves
 * the clock alone; PlaySound stands for the device's sound and does nothing. The screen is the X
 * display the program runs on: GetDC gives its connection (opened once, kept for the process),
 * BitBlt copies a rectangle of its root window into the device context of a Graphics, which under
 * Mono is libgdiplus's graphics object itself, and ReleaseDC leaves the connection open. */
#include <stdint.h>
#include <stdlib.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>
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

/* libgdiplus (GDI+ flat API): the calls BitBlt needs. */
int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, void *scan0, void **bitmap);
int GdipDrawImageRectI(void *graphics, void *image, int x, int y, int width, int height);
int GdipDisposeImage(void *image);
int GdipGetDC(void *graphics, void **hdc);
int GdipReleaseDC(void *graphics, void *hdc);
#define PixelFormat32bppARGB 0x0026200A

static Display *screen;

void *GetDC(void *hwnd)
{
    (void)hwnd;
    if (!screen)
        screen = XOpenDisplay(NULL);
    return screen;
}

int ReleaseDC(void *hwnd, void *hdc) { (void)hwnd; (void)hdc; return 1; }

/* Copies (SRCCOPY) the screen rectangle at sx, sy, cut to the screen, to x, y of the Graphics dst. */
int BitBlt(void *dst, int x, int y, int w, int h, void *src, int sx, int sy, uint32_t rop)
{
    Display *d = (Display *)src;
    XImage *image;
    uint32_t *pixels;
    void *bitmap = NULL, *hdc;
    int i, j, ok = 0;
    (void)rop;
    if (!d || !dst || sx < 0 || sy < 0)
        return 0;
    if (w > DisplayWidth(d, DefaultScreen(d)) - sx) w = DisplayWidth(d, DefaultScreen(d)) - sx;
    if (h > DisplayHeight(d, DefaultScreen(d)) - sy) h = DisplayHeight(d, DefaultScreen(d)) - sy;
    if (w <= 0 || h <= 0)
        return 0;
    image = XGetImage(d, DefaultRootWindow(d), sx, sy, (unsigned)w, (unsigned)h, AllPlanes, ZPixmap);
    if (!image)
        return 0;
    pixels = malloc((size_t)w * h * 4);
    for (j = 0; pixels && j < h; j++)
        for (i = 0; i < w; i++)
            pixels[j * w + i] = 0xFF000000u | (uint32_t)XGetPixel(image, i, j);   /* TrueColor 0xRRGGBB */
    /* The Graphics is busy while its device context is out: freed for the drawing, then taken again. */
    if (pixels && GdipCreateBitmapFromScan0(w, h, w * 4, PixelFormat32bppARGB, pixels, &bitmap) == 0)
    {
        GdipReleaseDC(dst, dst);
        ok = GdipDrawImageRectI(dst, bitmap, x, y, w, h) == 0;
        GdipGetDC(dst, &hdc);
        GdipDisposeImage(bitmap);
    }
    free(pixels);
    XDestroyImage(image);
    return ok;
}
