/*
 * Stand-in for a serial port's modem-control lines (DTR, RTS...), which a pseudo-terminal lacks.
 *
 * Mono's SerialPort.Open sets DTR and RTS through ioctl(TIOCMGET/TIOCMSET), and fails when the
 * port is a pseudo-terminal (Linux answers ENOTTY there), so the stand-in scale (stubs/scale.py),
 * whose port socat makes as a pseudo-terminal, could not be opened. Preloaded into the program
 * (LD_PRELOAD=libptyserial.so), this lets those four calls succeed on a pseudo-terminal, with no
 * line set; every other ioctl, and these on a real serial port, are passed on unchanged.
 *
 * Build: gcc -shared -fPIC -o libptyserial.so stubs/ptyserial.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
	static int (*next)(int, unsigned long, ...);
	va_list list;
	va_start(list, request);
	void *argument = va_arg(list, void *);
	va_end(list);

	if (!next) next = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	int result = next(fd, request, argument);
	if (result == -1 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
	{
		if (request == TIOCMGET) *(int *)argument = 0;
		return 0;
	}
	return result;
}
