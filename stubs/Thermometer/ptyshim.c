/*
 * Stand-in for what a serial port gets from Windows that it does not get from Mono on Linux, for
 * the program's connect dialog and the thermometer stand-in's pseudo-terminal. Preloaded
 * (LD_PRELOAD) into the program's process:
 * - Port names are not case-sensitive: the connect dialog upper-cases the names Mono lists
 *   (/dev/ttyUSB0 becomes /DEV/TTYUSB0), and Mono's SerialPort opens that path as it is. An open of
 *   /DEV/<name> that finds nothing opens the entry of /dev whose name matches without case.
 * - A pseudo-terminal has no modem lines, so the TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC ioctls that
 *   SerialPort.Open sends for DtrEnable and RtsEnable fail there. On a pseudo-terminal this library
 *   keeps the lines of each descriptor itself and answers those ioctls.
 * Every other call goes to the C library unchanged.
 */
#define _GNU_SOURCE
#include <dirent.h>
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <stdarg.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>
#include <termios.h>

#define MAX_FD 4096
/* What the lines read as before the program sets them: a cabled device (DSR, CTS and CD present). */
#define PRESENT (TIOCM_DSR | TIOCM_CTS | TIOCM_CAR)

typedef int (*ioctl_fn)(int, unsigned long, ...);
typedef int (*open_fn)(const char *, int, ...);

/* The lines of each descriptor once set; before that they read as PRESENT. */
static int lines[MAX_FD];
static char set[MAX_FD];

static int is_pty(int fd)
{
    struct stat st;
    /* Unix98 pseudo-terminal slaves have majors 136..143, the master multiplexer is major 5. */
    return fstat(fd, &st) == 0 && S_ISCHR(st.st_mode)
        && ((major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143) || major(st.st_rdev) == 5);
}

int ioctl(int fd, unsigned long request, ...)
{
    static ioctl_fn real_ioctl;
    va_list ap;
    void *arg;
    int result, error;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (ioctl_fn)dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    error = errno;
    if (result == 0 || (error != ENOTTY && error != EINVAL) || fd < 0 || fd >= MAX_FD
        || (request != TIOCMGET && request != TIOCMSET && request != TIOCMBIS && request != TIOCMBIC)
        || !is_pty(fd))
    {
        errno = error;
        return result;
    }

    if (!set[fd])
        lines[fd] = PRESENT;
    if (request == TIOCMGET)
    {
        *(int *)arg = lines[fd];
        return 0;
    }
    if (request == TIOCMSET)
        lines[fd] = *(int *)arg;
    else if (request == TIOCMBIS)
        lines[fd] |= *(int *)arg;
    else
        lines[fd] &= ~*(int *)arg;
    set[fd] = 1;
    return 0;
}

static int open_any_case(open_fn real_open, const char *path, int flags, mode_t mode)
{
    int fd = real_open(path, flags, mode);
    DIR *dev;
    struct dirent *entry;
    char found[300];

    if (fd >= 0 || errno != ENOENT || strncmp(path, "/DEV/", 5) != 0 || strchr(path + 5, '/'))
        return fd;
    found[0] = 0;
    dev = opendir("/dev");
    while (dev && (entry = readdir(dev)) != NULL)
    {
        if (strcasecmp(entry->d_name, path + 5) == 0)
        {
            snprintf(found, sizeof found, "/dev/%s", entry->d_name);
            break;
        }
    }
    if (dev)
        closedir(dev);
    if (!found[0])
    {
        errno = ENOENT;
        return -1;
    }
    return real_open(found, flags, mode);
}

int open(const char *path, int flags, ...)
{
    static open_fn real_open;
    mode_t mode = 0;
    va_list ap;

    if (flags & (O_CREAT | O_TMPFILE))
    {
        va_start(ap, flags);
        mode = va_arg(ap, mode_t);
        va_end(ap);
    }
    if (!real_open)
        real_open = (open_fn)dlsym(RTLD_NEXT, "open");
    return open_any_case(real_open, path, flags, mode);
}

int open64(const char *path, int flags, ...)
{
    static open_fn real_open64;
    mode_t mode = 0;
    va_list ap;

    if (flags & (O_CREAT | O_TMPFILE))
    {
        va_start(ap, flags);
        mode = va_arg(ap, mode_t);
        va_end(ap);
    }
    if (!real_open64)
        real_open64 = (open_fn)dlsym(RTLD_NEXT, "open64");
    return open_any_case(real_open64, path, flags, mode);
}
