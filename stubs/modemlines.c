/*
 * Stand-in for the modem lines (DTR, RTS and the rest) of the Bluetooth serial port, loaded with
 * LD_PRELOAD. Mono's SerialPort sets DTR and RTS as it opens, and a pseudo-terminal refuses
 * that with ENOTTY ("Inappropriate ioctl for device"); here the modem-line ioctls succeed on it,
 * reading no line as set. Every other ioctl goes through unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, void *);
	va_list ap;
	void *arg;
	int rc;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!real_ioctl)
		real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
	rc = real_ioctl(fd, request, arg);
	if (rc < 0 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET
					  || request == TIOCMBIS || request == TIOCMBIC)) {
		if (request == TIOCMGET)
			*(int *)arg = 0;
		return 0;
	}
	return rc;
}
