/*
 * Stand-in for coredll.dll, Windows CE's core system library, a host these machines lack: the
 * three calls that WinApi declares. GetSystemMetrics answers the 240 x 320 portrait screen the
 * forms are laid out for; SetWindowPos and MoveWindow change nothing. Each call writes one line
 * to standard error with its arguments, so that a run shows what the program asked of the device.
 */
#include <stdio.h>

#define SM_CXSCREEN 0
#define SM_CYSCREEN 1

int GetSystemMetrics(int which)
{
	int n = which == SM_CXSCREEN ? 240 : which == SM_CYSCREEN ? 320 : 0;

	fprintf(stderr, "coredll: GetSystemMetrics(%d) = %d\n", which, n);
	return n;
}

void SetWindowPos(void *hwnd, void *hwndInsertAfter, int x, int y, int width, int height,
		  unsigned int flags)
{
	fprintf(stderr, "coredll: SetWindowPos(%p, %p, %d, %d, %d, %d, 0x%X)\n", hwnd,
		hwndInsertAfter, x, y, width, height, flags);
}

void MoveWindow(void *hwnd, int l, int t, int w, int h, int bRepaint)
{
	fprintf(stderr, "coredll: MoveWindow(%p, %d, %d, %d, %d, %d)\n", hwnd, l, t, w, h, bRepaint);
}
