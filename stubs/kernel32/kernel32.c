/* Stand-in for the kernel32.dll calls of mdSINGLEINSTANCE on machines without Windows.
   A named mutex is a lock file per name in the temp folder: every open handle holds a shared
   flock on it, so the name exists while any handle, in any process, is open. The last error
   is left in errno, which Mono keeps for Marshal.GetLastWin32Error. */
#include <errno.h>
#include <fcntl.h>
#include <stdio.h>
#include <stdlib.h>
#include <sys/file.h>
#include <unistd.h>

#define ERROR_ALREADY_EXISTS 183

static const char *tempFolder(void)
{
    const char *dir = getenv("TMPDIR");
    return dir != NULL && *dir != '\0' ? dir : "/tmp";
}

int CreateMutexA(int attr, int initialOwner, const char *name)
{
    /* The name may hold any character, so the file is named by its FNV-1a hash. */
    unsigned long long hash = 14695981039346656037ULL;
    char path[4096];
    int guard, fd, lastError;
    for (const unsigned char *c = (const unsigned char *)name; *c != '\0'; c++)
        hash = (hash ^ *c) * 1099511628211ULL;
    snprintf(path, sizeof path, "%s/welnoTec-mutex.lock", tempFolder());
    guard = open(path, O_RDWR | O_CREAT | O_CLOEXEC, 0666);
    snprintf(path, sizeof path, "%s/welnoTec-mutex-%016llx", tempFolder(), hash);
    fd = open(path, O_RDWR | O_CREAT | O_CLOEXEC, 0666);
    if (guard < 0 || fd < 0 || flock(guard, LOCK_EX) != 0) {
        if (guard >= 0) close(guard);
        if (fd >= 0) close(fd);
        return 0;
    }
    /* No other handle holds the name when an exclusive lock can be had. */
    lastError = flock(fd, LOCK_EX | LOCK_NB) == 0 ? 0 : ERROR_ALREADY_EXISTS;
    flock(fd, LOCK_SH);
    close(guard);
    errno = lastError;
    return fd + 1;
}

int CloseHandle(int handle)
{
    return close(handle - 1) == 0;
}
