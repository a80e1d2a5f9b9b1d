/*
 * Stand-in for the modem-control lines of a serial port, for a pseudo-terminal (pty).
 * Mono's SerialPort sets DTR/RTS when it opens a port; a pty has no modem lines, so the ioctls
 * fail and Open() throws. Loaded with LD_PRELOAD, this library answers TIOCMGET, TIOCMSET,
 * TIOCMBIS and TIOCMBIC on a pty from a remembered value; every other call goes to the C library.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>

static int lines = TIOCM_DSR | TIOCM_CTS | TIOCM_CD;

static int is_pty(int fd)
{
    struct stat st;
    /* Unix98 pty slaves have the majors 136 to 143, their masters come from /dev/ptmx (5, 2). */
    return fstat(fd, &st) == 0 && S_ISCHR(st.st_mode)
        && ((major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143) || st.st_rdev == makedev(5, 2));
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int *value;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    if ((request != TIOCMGET && request != TIOCMSET && request != TIOCMBIS && request != TIOCMBIC)
        || !is_pty(fd))
        return real_ioctl(fd, request, arg);
    value = (int *)arg;
    if (request == TIOCMGET)
        *value = lines;
    else if (request == TIOCMSET)
        lines = *value;
    else if (request == TIOCMBIS)
        lines |= *value;
    else
        lines &= ~*value;
    return 0;
}
