/*
 * Stand-in for aygshell.dll, the Windows CE shell library, a host these machines lack: the one
 * call that WinApi declares. SHFullScreen changes nothing; it writes one line to standard error
 * with its arguments, so that a run shows what the program asked of the device.
 */
#include <stdio.h>

void SHFullScreen(void *hwnd, int flags)
{
	fprintf(stderr, "aygshell: SHFullScreen(%p, 0x%X)\n", hwnd, flags);
}
