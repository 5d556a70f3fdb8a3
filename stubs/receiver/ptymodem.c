/* Part of the receiver / IR head stand-in (receiver.py): the modem lines of its serial port.
 * The stand-in's port is a pseudo-terminal, which has no modem lines, and Mono's SerialPort.Open sets
 * DTR and RTS through TIOCMGET/TIOCMSET, which a pseudo-terminal refuses (ENOTTY), so the port would
 * not open. Preloaded into the program (LD_PRELOAD), this answers those requests where the device has
 * no modem lines as a line with DSR, CTS and CD up and takes the DTR/RTS settings without effect; every
 * other request, and every device that has modem lines, goes to the C library unchanged.
 * Build: gcc -shared -fPIC -o ptymodem.so ptymodem.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int r;

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    r = real_ioctl(fd, request, arg);
    if (r == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET)
            *(int *)arg = TIOCM_DSR | TIOCM_CTS | TIOCM_CD;
        return 0;
    }
    return r;
}
