/*
 * Stand-in for the kernel32 mail slot calls of Win32IPC.dll (CreateMailslot, CreateFile,
 * WriteFile, ReadFile, GetMailslotInfo, CloseHandle, GetTickCount). Mail slots do not exist
 * under Mono on Linux; Win32IPC.dll.config maps "kernel32" to this library for that DLL only.
 * A slot "\\.\mailslot\NAME" is a folder $TMPDIR/mailslot/NAME; each message is one file in
 * it, read and removed oldest first, so messages pass between processes.
 */
#include <dirent.h>
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

#define MAX_HANDLES 64

struct slot { int used; int server; int timeout; char path[512]; };
static struct slot handles[MAX_HANDLES];
static unsigned int counter;

/* Returns the length of the slot name; an empty name (no slot, as on Windows) gives 0. */
static size_t slot_path(const char *name, char *out, size_t len)
{
	const char *tmp = getenv("TMPDIR");
	const char *p = strstr(name, "mailslot\\");
	char base[256];
	size_t i;
	if (p == NULL)
		p = strstr(name, "mailslot/");
	p = p ? p + 9 : name;
	for (i = 0; p[i] && i < sizeof(base) - 1; i++)
		base[i] = (p[i] == '\\' || p[i] == '/') ? '_' : p[i];
	base[i] = 0;
	snprintf(out, len, "%s/mailslot", tmp && *tmp ? tmp : "/tmp");
	mkdir(out, 0777);
	snprintf(out + strlen(out), len - strlen(out), "/%s", base);
	return i;
}

static int new_handle(const char *path, int server, int timeout)
{
	int i;
	for (i = 1; i < MAX_HANDLES; i++) {
		if (!handles[i].used) {
			handles[i].used = 1;
			handles[i].server = server;
			handles[i].timeout = timeout;
			snprintf(handles[i].path, sizeof(handles[i].path), "%s", path);
			return i;
		}
	}
	return -1;
}

static struct slot *get(long h)
{
	return (h > 0 && h < MAX_HANDLES && handles[h].used) ? &handles[h] : NULL;
}

/* The oldest message file of a slot (names sort by time of writing); returns the count. */
static int oldest(const char *dir, char *first, size_t len)
{
	DIR *d = opendir(dir);
	struct dirent *e;
	int n = 0;
	first[0] = 0;
	if (d == NULL)
		return -1;
	while ((e = readdir(d)) != NULL) {
		if (e->d_name[0] != 'm')
			continue;
		n++;
		if (first[0] == 0 || strcmp(e->d_name, first) < 0)
			snprintf(first, len, "%s", e->d_name);
	}
	closedir(d);
	return n;
}

int CreateMailslot(const char *name, int maxSize, int readTimeout, void *security)
{
	char path[512];
	if (slot_path(name, path, sizeof(path)) == 0)
		return -1;
	if (mkdir(path, 0777) != 0 && errno != EEXIST)
		return -1;
	return new_handle(path, 1, readTimeout);
}

int CreateFile(const char *name, int access, int share, void *security, int disposition, int flags, void *tmpl)
{
	char path[512];
	struct stat st;
	if (slot_path(name, path, sizeof(path)) == 0)
		return -1;
	if (stat(path, &st) != 0 || !S_ISDIR(st.st_mode))
		return -1;
	return new_handle(path, 0, 0);
}

int WriteFile(long h, const unsigned char *buf, int n, int *written, void *overlapped)
{
	struct slot *s = get(h);
	char tmp[600], final[600];
	struct timespec ts;
	FILE *f;
	if (s == NULL || s->server)
		return 0;
	clock_gettime(CLOCK_REALTIME, &ts);
	snprintf(final, sizeof(final), "%s/m%012ld%09ld-%06d-%04u", s->path, (long)ts.tv_sec, ts.tv_nsec, (int)getpid(), counter++);
	snprintf(tmp, sizeof(tmp), "%s/t%d-%u", s->path, (int)getpid(), counter);
	f = fopen(tmp, "wb");
	if (f == NULL)
		return 0;
	if (fwrite(buf, 1, n, f) != (size_t)n) {
		fclose(f);
		unlink(tmp);
		return 0;
	}
	fclose(f);
	if (rename(tmp, final) != 0)
		return 0;
	*written = n;
	return 1;
}

int GetMailslotInfo(long h, int *maxSize, int *nextSize, int *count, int *readTimeout)
{
	struct slot *s = get(h);
	char first[256], file[800];
	struct stat st;
	int n;
	if (s == NULL || !s->server)
		return 0;
	n = oldest(s->path, first, sizeof(first));
	if (n < 0)
		return 0;
	*maxSize = 0;
	*readTimeout = s->timeout;
	*count = n;
	*nextSize = -1;
	if (n > 0) {
		snprintf(file, sizeof(file), "%s/%s", s->path, first);
		if (stat(file, &st) == 0)
			*nextSize = (int)st.st_size;
	}
	return 1;
}

int ReadFile(long h, unsigned char *buf, int n, int *read, void *overlapped)
{
	struct slot *s = get(h);
	char first[256], file[800];
	int waited = 0;
	size_t got;
	FILE *f;
	if (s == NULL || !s->server)
		return 0;
	while (oldest(s->path, first, sizeof(first)) == 0) {
		if (s->timeout != -1 && waited >= s->timeout)
			return 0;
		usleep(10000);
		waited += 10;
	}
	snprintf(file, sizeof(file), "%s/%s", s->path, first);
	f = fopen(file, "rb");
	if (f == NULL)
		return 0;
	got = fread(buf, 1, n, f);
	fclose(f);
	unlink(file);
	*read = (int)got;
	return 1;
}

int CloseHandle(long h)
{
	struct slot *s = get(h);
	char first[256], file[800];
	if (s == NULL)
		return 0;
	if (s->server) {
		while (oldest(s->path, first, sizeof(first)) > 0) {
			snprintf(file, sizeof(file), "%s/%s", s->path, first);
			unlink(file);
		}
		rmdir(s->path);
	}
	s->used = 0;
	return 1;
}

int GetTickCount(void)
{
	struct timespec ts;
	clock_gettime(CLOCK_MONOTONIC, &ts);
	return (int)(ts.tv_sec * 1000 + ts.tv_nsec / 1000000);
}
