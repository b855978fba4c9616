/*
 * Stand-in for a serial line's modem signals: an LD_PRELOAD shim that lets Mono's SerialPort open a
 * pseudo-terminal (the socat pty pair used in place of a serial cable on Linux). A pty refuses
 * TIOCMGET and TIOCMSET with ENOTTY; here such a descriptor answers as a line without modem signals
 * (TIOCMGET gives 0, TIOCMSET succeeds). Every other call passes through to the C library.
 * Build: gcc -shared -fPIC -o stubs/ptyserial.so stubs/ptyserial.c -ldl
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
    int ret;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");

    ret = real_ioctl(fd, request, arg);
    if (ret == -1 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET))
    {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return ret;
}
