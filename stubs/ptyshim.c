/* Stand-in at the serial line: an LD_PRELOAD library that lets Debian's Mono 6.8 use a pseudo-terminal
 * (the device stand-in's socat link, named COM*) as a serial port the way the .NET Framework uses a real one.
 * 1. The modem-line ioctls (TIOCMGET/TIOCMBIS/TIOCMBIC/TIOCMSET), which a pty lacks, succeed (TIOCMGET gives 0).
 * 2. Once a read on the port has returned data, each later poll/read that finds nothing pending is answered at
 *    once with one NUL byte, until the program next writes to or flushes the port. Mono's Read(char[], 0, N)
 *    then returns the reply and NULs, as .NET returns what has arrived; a read with nothing received since the
 *    last write still waits and times out.
 * Only file descriptors opened with a name whose last part starts with "COM" are touched.
 * Build: gcc -shared -fPIC -O2 -o ptyshim.so ptyshim.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <poll.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>

#define MAXFD 1024
static char is_port[MAXFD], armed[MAXFD];

static int port(int fd) { return fd >= 0 && fd < MAXFD && is_port[fd]; }

static int pending(int fd)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    int n = 0;
    if (!real_ioctl) real_ioctl = dlsym(RTLD_NEXT, "ioctl");
    return real_ioctl(fd, FIONREAD, &n) == 0 ? n : 0;
}

static int mark(const char *path, int fd)
{
    const char *base = strrchr(path, '/');
    base = base ? base + 1 : path;
    if (fd >= 0 && fd < MAXFD) { is_port[fd] = strncmp(base, "COM", 3) == 0; armed[fd] = 0; }
    return fd;
}

#define OPEN(name) \
int name(const char *path, int flags, ...) \
{ \
    static int (*real)(const char *, int, ...); \
    va_list ap; va_start(ap, flags); mode_t mode = va_arg(ap, mode_t); va_end(ap); \
    if (!real) real = dlsym(RTLD_NEXT, #name); \
    return mark(path, real(path, flags, mode)); \
}
OPEN(open)
OPEN(open64)

int close(int fd)
{
    static int (*real)(int);
    if (!real) real = dlsym(RTLD_NEXT, "close");
    if (fd >= 0 && fd < MAXFD) is_port[fd] = armed[fd] = 0;
    return real(fd);
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap; va_start(ap, request); void *arg = va_arg(ap, void *); va_end(ap);
    if (!real) real = dlsym(RTLD_NEXT, "ioctl");
    if (port(fd) && (request == TIOCMGET || request == TIOCMBIS || request == TIOCMBIC || request == TIOCMSET)) {
        if (request == TIOCMGET) *(int *)arg = 0;
        return 0;
    }
    return real(fd, request, arg);
}

int tcflush(int fd, int queue)
{
    static int (*real)(int, int);
    if (!real) real = dlsym(RTLD_NEXT, "tcflush");
    if (port(fd)) armed[fd] = 0;
    return real(fd, queue);
}

ssize_t write(int fd, const void *buf, size_t count)
{
    static ssize_t (*real)(int, const void *, size_t);
    if (!real) real = dlsym(RTLD_NEXT, "write");
    if (port(fd)) armed[fd] = 0;
    return real(fd, buf, count);
}

ssize_t read(int fd, void *buf, size_t count)
{
    static ssize_t (*real)(int, void *, size_t);
    if (!real) real = dlsym(RTLD_NEXT, "read");
    if (port(fd) && armed[fd] && count > 0 && pending(fd) == 0) {
        *(char *)buf = 0;
        return 1;
    }
    ssize_t n = real(fd, buf, count);
    if (port(fd) && n > 0) armed[fd] = 1;
    return n;
}

int poll(struct pollfd *fds, nfds_t nfds, int timeout)
{
    static int (*real)(struct pollfd *, nfds_t, int);
    if (!real) real = dlsym(RTLD_NEXT, "poll");
    if (nfds == 1 && port(fds[0].fd) && armed[fds[0].fd] && (fds[0].events & POLLIN) && pending(fds[0].fd) == 0) {
        fds[0].revents = POLLIN;
        return 1;
    }
    return real(fds, nfds, timeout);
}
