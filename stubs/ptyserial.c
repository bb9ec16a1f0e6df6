/*
 * Stand-in for a USB serial adapter's modem lines, loaded with LD_PRELOAD into the program (and
 * the tests). Mono's SerialPort sets DTR and RTS on open with ioctl TIOCMGET / TIOCMSET, which a
 * pseudo-terminal refuses (ENOTTY), so the board stand-in's pty could not be opened. Here those
 * two calls, on a pty only, keep the modem bits in memory as an adapter does; every other call
 * goes to the real ioctl.
 * Build: gcc -shared -fPIC -o stubs/libptyserial.so stubs/ptyserial.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>

static int modem_bits = TIOCM_DSR | TIOCM_CTS | TIOCM_CD;

static int is_pty(int fd)
{
    struct stat st;
    /* Unix98 pty slaves have the major numbers 136 to 143. */
    return fstat(fd, &st) == 0 && S_ISCHR(st.st_mode) && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *) = 0;
    va_list ap;
    void *arg;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");

    int rc = real_ioctl(fd, request, arg);
    if (rc == -1 && (errno == ENOTTY || errno == EINVAL) && is_pty(fd)) {
        if (request == TIOCMGET) {
            *(int *)arg = modem_bits;
            return 0;
        }
        if (request == TIOCMSET) {
            modem_bits = *(int *)arg;
            return 0;
        }
    }
    return rc;
}
