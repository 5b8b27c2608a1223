/* Helper for the device stand-ins, not a device: an LD_PRELOAD library that lets Mono's SerialPort
   open a pseudo-terminal. Mono reads and sets the modem lines with TIOCMGET, TIOCMSET, TIOCMBIS and
   TIOCMBIC, which a pty refuses with ENOTTY; for those four this answers success instead, keeping
   DTR and RTS as set and reporting CTS, DSR and CD as on. Every other call goes to the real ioctl.
   Build: gcc -shared -fPIC -O2 -o libptyioctl.so ptyioctl.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int outputs;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    int *bits = va_arg(ap, int *);
    va_end(ap);
    if (!real)
        real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int result = real(fd, request, bits);
    if (result != -1 || errno != ENOTTY || !bits)
        return result;
    switch (request) {
    case TIOCMGET: *bits = outputs | TIOCM_CTS | TIOCM_DSR | TIOCM_CAR; return 0;
    case TIOCMSET: outputs = *bits & (TIOCM_DTR | TIOCM_RTS); return 0;
    case TIOCMBIS: outputs |= *bits & (TIOCM_DTR | TIOCM_RTS); return 0;
    case TIOCMBIC: outputs &= ~*bits; return 0;
    }
    return result;
}
