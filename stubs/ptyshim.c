/* Stand-in help for this machine, not part of the program: loaded with LD_PRELOAD under
 * Mono so that SerialPort can open a pseudo-terminal. A pty refuses the modem-line ioctls
 * (TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC) with ENOTTY; this passes every ioctl to the real
 * one and turns only those four failures into success (TIOCMGET reporting no lines set).
 * A pty also keeps no parity bit: the kernel drops PARENB and glibc's tcsetattr reports that
 * as EINVAL, so E,8,1 and O,8,1 fail; on a pty the setting is then applied without parity.
 * Build: gcc -shared -fPIC -o stubs/ptyshim.so stubs/ptyshim.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>
#include <termios.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int r;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real)
        real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    r = real(fd, request, arg);
    if (r < 0 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        errno = 0;
        return 0;
    }
    return r;
}

int tcsetattr(int fd, int action, const struct termios *t)
{
    static int (*real)(int, int, const struct termios *);
    struct termios plain;
    struct stat st;
    int r;

    if (!real)
        real = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
    r = real(fd, action, t);
    /* pty slaves have majors 136-143 */
    if (r < 0 && errno == EINVAL && (t->c_cflag & PARENB) && fstat(fd, &st) == 0 &&
        major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143) {
        plain = *t;
        plain.c_cflag &= ~(PARENB | PARODD);
        r = real(fd, action, &plain);
    }
    return r;
}
