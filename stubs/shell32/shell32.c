/*
 * Stand-in for the Windows shell32.dll function IsUserAnAdmin, which 025_EVVETIA's Program.Main calls
 * before it starts. EVVETIA.exe.config maps shell32.dll to this library with a Mono dllmap.
 * It answers whether the user runs as root (effective user id 0), as Windows answers for an administrator.
 */
#include <unistd.h>

int IsUserAnAdmin(void)
{
    return geteuid() == 0;
}
