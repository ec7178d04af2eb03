/* Stands in for user32.dll's SystemParametersInfoA, which imager.exe (018) calls when its main window
 * is disposed, to hand the screen-saver setting back (SPI_SETSCREENSAVEACTIVE). Mono cannot load
 * user32.dll; a <dllmap> in imager.exe.config points the call here. X has no such system setting, so
 * the flag is kept for this process: SPI_SETSCREENSAVEACTIVE stores it, SPI_GETSCREENSAVEACTIVE reads
 * it into *pvParam. Other actions are not supported and return 0 (failure), as user32 does. */
#define SPI_GETSCREENSAVEACTIVE 0x10
#define SPI_SETSCREENSAVEACTIVE 0x11

static int screen_saver_active = 1;

__attribute__((visibility("default")))
int SystemParametersInfoA(unsigned int uiAction, unsigned int uiParam, void *pvParam, unsigned int fWinIni)
{
    (void)fWinIni;
    if (uiAction == SPI_SETSCREENSAVEACTIVE) {
        screen_saver_active = uiParam != 0;
        return 1;
    }
    if (uiAction == SPI_GETSCREENSAVEACTIVE && pvParam) {
        *(int *)pvParam = screen_saver_active;
        return 1;
    }
    return 0;
}
