/* Stands in for gdi32.dll's GetDeviceCaps, which imager.exe (018) calls when the web server measures the
 * display's scaling (ScreenCapture.cs): the logical height VERTRES (10) and the physical height
 * DESKTOPVERTRES (117). Mono's gdi32 (libgdiplus) lacks it; a <dllmap> in imager.exe.config points the call
 * here. The answer comes from the X screen the program runs on (its DISPLAY), read through libX11, loaded at
 * run time; X does not scale, so both heights are the screen's. Other indices return 0, as gdi32 does. */
#include <dlfcn.h>
#include <stddef.h>

#define VERTRES 10
#define DESKTOPVERTRES 117

static int screen_height(void)
{
    static int height = -1;
    if (height < 0) {
        void *x11 = dlopen("libX11.so.6", RTLD_LAZY);
        void *(*open_display)(const char *) = x11 ? (void *(*)(const char *))dlsym(x11, "XOpenDisplay") : NULL;
        int (*default_screen)(void *) = x11 ? (int (*)(void *))dlsym(x11, "XDefaultScreen") : NULL;
        int (*display_height)(void *, int) = x11 ? (int (*)(void *, int))dlsym(x11, "XDisplayHeight") : NULL;
        int (*close_display)(void *) = x11 ? (int (*)(void *))dlsym(x11, "XCloseDisplay") : NULL;
        void *display = open_display ? open_display(NULL) : NULL;
        height = 0;
        if (display && default_screen && display_height) {
            height = display_height(display, default_screen(display));
            if (close_display)
                close_display(display);
        }
    }
    return height;
}

__attribute__((visibility("default")))
int GetDeviceCaps(void *hdc, int index)
{
    (void)hdc;
    if (index == VERTRES || index == DESKTOPVERTRES)
        return screen_height();
    return 0;
}
