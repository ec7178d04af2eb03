/* Stands in for kernel32.dll's AttachConsole, which CompactPlusConnect (002) calls first thing so
 * that a start from a command line writes to that console. Mono cannot load kernel32.dll; a
 * <dllmap> in CompactPlusConnect.exe.config points the call here. On Linux a program started from a
 * terminal already writes to it, so this only reports whether the parent's console is there. */
#include <unistd.h>

int AttachConsole(int processId)
{
    (void)processId;
    return isatty(STDOUT_FILENO) || isatty(STDERR_FILENO);
}
