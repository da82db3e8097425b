/*
 * Stand-in for the modem lines of the USB serial cable.
 *
 * The unit's stand-in (stubs/DeviceStandIn) is reached through a pseudo-terminal, and
 * pseudo-terminals have no modem lines: Mono's SerialPort sets DTR with TIOCMGET and
 * TIOCMSET, which fail there with ENOTTY ("Inappropriate ioctl for device"), so Open
 * fails. Loaded with LD_PRELOAD, this library lets TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC
 * succeed on a terminal whose real call fails, keeping the bits it was given per fd,
 * as the cable does. Every other call goes to the real ioctl.
 *
 * Build: cc -shared -fPIC -o modemlines.so modemlines.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

#define MAX_FDS 4096

static int modem_bits[MAX_FDS];

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int rc, err, *bits;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    rc = real_ioctl(fd, request, arg);
    err = errno;
    if (rc != -1 || (err != ENOTTY && err != EINVAL) || fd < 0 || fd >= MAX_FDS || !isatty(fd)) {
        errno = err;
        return rc;
    }

    bits = (int *)arg;
    switch (request) {
    case TIOCMGET: *bits = modem_bits[fd]; break;
    case TIOCMSET: modem_bits[fd] = *bits; break;
    case TIOCMBIS: modem_bits[fd] |= *bits; break;
    case TIOCMBIC: modem_bits[fd] &= ~*bits; break;
    default: errno = err; return -1;
    }
    return 0;
}
