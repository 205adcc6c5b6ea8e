/*
 * Stand-in for PCManagement.dll, the PC side of the panel link (WinCE RAPI over USB, or a COM
 * port). It is not the real library: no device is reached. A local folder stands for the
 * panel's NandFlash\Project folder: $VALLERA_PANEL_DIR, or by default Panel/NandFlash/Project
 * beside this library (in the program folder). With no such folder there is no panel and
 * CreateCommHandle fails. Upload/Download copy files between the PC and that folder; the panel
 * program that CloseFromClassName stops and ExeFile starts is the class name kept in the file
 * ".running" of that folder (no file: the runtime "HMI Executer" runs).
 * The calls of the recipe editor come first. Strings come as UTF-16 (CharSet.Unicode).
 *
 * The designer's USB download/upload (ActDownload, ActUpload, ActOpenProject through the
 * RemoteDeviceAccess class) uses the WinCE RAPI calls of rapi.dll, which follow at the end
 * (CeRapiInitEx ... CeGetLastError, with the documented rapi.h signatures); the same library is
 * also built as librapi.so so that DllImport("rapi.dll") finds them. A device path such as
 * "System_Disk\HMI\Project" or "\NandFlash\Project\x" is a path below the folder standing for
 * the whole panel: $VALLERA_PANEL_ROOT, or by default Panel beside this library (its
 * NandFlash/Project being the folder above, unless $VALLERA_PANEL_DIR names another). Names
 * match without regard to case, as on the panel. No such folder: no panel, CeRapiInitEx fails.
 * CeCreateProcess starts nothing: it notes "program arguments" in the file .started of that folder.
 */
#define _GNU_SOURCE
#include <dirent.h>
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <fnmatch.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <unistd.h>

static int next_handle = 1;

static void to_utf8(const unsigned short *s, char *out, size_t len)
{
	size_t n = 0;
	for (; s && *s && n + 4 < len; s++) {
		unsigned int c = *s;
		if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (*++s - 0xDC00);
		if (c < 0x80) {
			out[n++] = (char)c;
		} else if (c < 0x800) {
			out[n++] = (char)(0xC0 | (c >> 6));
			out[n++] = (char)(0x80 | (c & 0x3F));
		} else if (c < 0x10000) {
			out[n++] = (char)(0xE0 | (c >> 12));
			out[n++] = (char)(0x80 | ((c >> 6) & 0x3F));
			out[n++] = (char)(0x80 | (c & 0x3F));
		} else {
			out[n++] = (char)(0xF0 | (c >> 18));
			out[n++] = (char)(0x80 | ((c >> 12) & 0x3F));
			out[n++] = (char)(0x80 | ((c >> 6) & 0x3F));
			out[n++] = (char)(0x80 | (c & 0x3F));
		}
	}
	out[n] = 0;
}

/* The folder standing for the whole panel. */
static void panel_root(char *out, size_t len)
{
	const char *env = getenv("VALLERA_PANEL_ROOT");
	Dl_info info;
	char *slash;
	if (env && *env) {
		snprintf(out, len, "%s", env);
		return;
	}
	out[0] = 0;
	if (dladdr((void *)panel_root, &info) && info.dli_fname)
		snprintf(out, len, "%s", info.dli_fname);
	slash = strrchr(out, '/');
	if (slash)
		slash[1] = 0;
	else
		snprintf(out, len, "./");
	strncat(out, "Panel", len - strlen(out) - 1);
}

static void panel_dir(char *out, size_t len)
{
	const char *env = getenv("VALLERA_PANEL_DIR");
	if (env && *env) {
		snprintf(out, len, "%s", env);
		return;
	}
	panel_root(out, len);
	strncat(out, "/NandFlash/Project", len - strlen(out) - 1);
}

static int panel_exists(void)
{
	char dir[1024];
	struct stat st;
	panel_dir(dir, sizeof dir);
	return stat(dir, &st) == 0 && S_ISDIR(st.st_mode);
}

/* A panel path "[\]NandFlash\Project\NAME" becomes the file NAME of the panel folder. */
static int panel_file(const unsigned short *remote, char *out, size_t len)
{
	char name[1024], *p;
	const char *prefix = "NandFlash/Project/";
	to_utf8(remote, name, sizeof name);
	for (p = name; *p; p++)
		if (*p == '\\')
			*p = '/';
	p = name;
	while (*p == '/')
		p++;
	if (strncasecmp(p, prefix, strlen(prefix)) != 0 || strchr(p + strlen(prefix), '/'))
		return 0;
	panel_dir(out, len);
	snprintf(out + strlen(out), len - strlen(out), "/%s", p + strlen(prefix));
	return 1;
}

static unsigned int copy_file(const char *from, const char *to)
{
	char buf[65536];
	size_t n;
	unsigned int total = 0;
	FILE *in = fopen(from, "rb"), *out;
	if (!in)
		return 0;
	out = fopen(to, "wb");
	if (!out) {
		fclose(in);
		return 0;
	}
	while ((n = fread(buf, 1, sizeof buf, in)) > 0) {
		fwrite(buf, 1, n, out);
		total += (unsigned int)n;
	}
	fclose(in);
	fclose(out);
	/* The result counts as success when non-zero, also for an empty file. */
	return total ? total : 1;
}

static void running(char *out, size_t len)
{
	char path[1100];
	FILE *f;
	panel_dir(path, sizeof path);
	strncat(path, "/.running", sizeof path - strlen(path) - 1);
	snprintf(out, len, "HMI Executer");
	f = fopen(path, "r");
	if (f) {
		if (!fgets(out, (int)len, f))
			out[0] = 0;
		out[strcspn(out, "\r\n")] = 0;
		fclose(f);
	}
}

static void set_running(const char *cls)
{
	char path[1100];
	FILE *f;
	panel_dir(path, sizeof path);
	strncat(path, "/.running", sizeof path - strlen(path) - 1);
	f = fopen(path, "w");
	if (f) {
		fprintf(f, "%s\n", cls);
		fclose(f);
	}
}

int CreateCommHandle(void *param, const unsigned short *port)
{
	(void)param;
	(void)port;
	if (!panel_exists())
		return 0;
	return next_handle++;
}

void CloseCommHandle(int handle)
{
	(void)handle;
}

void StartTransmit(int handle)
{
	(void)handle;
}

void EndTransmit(int handle)
{
	(void)handle;
}

unsigned int Download(int handle, const unsigned short *local, const unsigned short *remote, int param)
{
	char from[1024], to[1100];
	(void)param;
	if (handle <= 0 || !panel_file(remote, to, sizeof to))
		return 0;
	to_utf8(local, from, sizeof from);
	return copy_file(from, to);
}

unsigned int Upload(int handle, const unsigned short *local, const unsigned short *remote, int param)
{
	char from[1100], to[1024];
	(void)param;
	if (handle <= 0 || !panel_file(remote, from, sizeof from))
		return 0;
	to_utf8(local, to, sizeof to);
	return copy_file(from, to);
}

int CloseFromClassName(int handle, const unsigned short *class_name)
{
	char cls[256], cur[256];
	to_utf8(class_name, cls, sizeof cls);
	running(cur, sizeof cur);
	if (handle <= 0 || strcmp(cls, cur) != 0)
		return 0;
	set_running("");
	return 1;
}

int ExeFile(int handle, const unsigned short *file_name)
{
	char name[1024], *base;
	to_utf8(file_name, name, sizeof name);
	base = strrchr(name, '\\');
	base = base ? base + 1 : name;
	if (handle <= 0)
		return 0;
	if (strcasecmp(base, "HmiExecute.exe") == 0)
		set_running("HMI Executer");
	else if (strcasecmp(base, "StartApp.exe") == 0)
		set_running("Management");
	else
		return 0;
	return 1;
}

/* ---- WinCE RAPI (rapi.dll) ---- */

#define INVALID_HANDLE ((void *)(intptr_t)-1)
#define E_FAIL_ 0x80004005u
#define ATTR_DIRECTORY 0x10u
#define ATTR_NORMAL 0x80u
#define FAF_FOLDERS_ONLY 0x4000u

typedef struct { unsigned int low, high; } filetime;

typedef struct {
	unsigned int dwFileAttributes;
	filetime ftCreationTime, ftLastAccessTime, ftLastWriteTime;
	unsigned int nFileSizeHigh, nFileSizeLow, dwOID;
	unsigned short cFileName[260];
} ce_find_data;

typedef struct { unsigned int cbSize; void *heRapiInit; unsigned int hrRapiInit; } rapiinit;

typedef struct { void *hProcess, *hThread; unsigned int dwProcessId, dwThreadId; } process_information;

/* A file handle (fd) or a find handle (dir, pattern). */
struct ce_handle { int fd; DIR *dir; char path[1024]; char pattern[256]; };

static int rapi_connected;
static unsigned int last_error;

static unsigned int set_error_errno(void)
{
	switch (errno) {
	case ENOENT: last_error = 3; break;	/* ERROR_PATH_NOT_FOUND */
	case EEXIST: last_error = 183; break;	/* ERROR_ALREADY_EXISTS */
	case ENOTEMPTY: last_error = 145; break;	/* ERROR_DIR_NOT_EMPTY */
	case EACCES: case EPERM: last_error = 5; break;	/* ERROR_ACCESS_DENIED */
	default: last_error = 31; break;	/* ERROR_GEN_FAILURE */
	}
	return 0;
}

static void from_utf8(const char *s, unsigned short *out, size_t len)
{
	size_t n = 0;
	const unsigned char *p = (const unsigned char *)s;
	while (*p && n + 2 < len) {
		unsigned int c = *p++;
		if (c >= 0xF0 && p[0] && p[1] && p[2]) {
			c = ((c & 0x07) << 18) | ((p[0] & 0x3F) << 12) | ((p[1] & 0x3F) << 6) | (p[2] & 0x3F);
			p += 3;
		} else if (c >= 0xE0 && p[0] && p[1]) {
			c = ((c & 0x0F) << 12) | ((p[0] & 0x3F) << 6) | (p[1] & 0x3F);
			p += 2;
		} else if (c >= 0xC0 && p[0]) {
			c = ((c & 0x1F) << 6) | (p[0] & 0x3F);
			p += 1;
		}
		if (c >= 0x10000) {
			c -= 0x10000;
			out[n++] = (unsigned short)(0xD800 + (c >> 10));
			out[n++] = (unsigned short)(0xDC00 + (c & 0x3FF));
		} else {
			out[n++] = (unsigned short)c;
		}
	}
	out[n] = 0;
}

/* Appends the component NAME to the local path OUT, taking an entry that differs only in case. */
static void append_component(char *out, size_t len, const char *name)
{
	char path[1300];
	struct stat st;
	DIR *dir;
	struct dirent *e;
	snprintf(path, sizeof path, "%s/%s", out, name);
	if (stat(path, &st) != 0 && (dir = opendir(out)) != NULL) {
		while ((e = readdir(dir)) != NULL) {
			if (strcasecmp(e->d_name, name) == 0) {
				name = e->d_name;
				break;
			}
		}
		snprintf(path, sizeof path, "%s/%s", out, name);
		closedir(dir);
	}
	snprintf(out, len, "%s", path);
}

/* The local path of a device path; 0 without a connection or for a path leaving the panel. */
static int device_path(const unsigned short *remote, char *out, size_t len)
{
	char name[1024], *p, *part;
	const char *nand = "NandFlash/Project";
	if (!rapi_connected || !remote) {
		last_error = 3;
		return 0;
	}
	to_utf8(remote, name, sizeof name);
	for (p = name; *p; p++)
		if (*p == '\\')
			*p = '/';
	p = name;
	while (*p == '/')
		p++;
	if (strncasecmp(p, nand, strlen(nand)) == 0 && (p[strlen(nand)] == '/' || p[strlen(nand)] == 0)) {
		panel_dir(out, len);
		p += strlen(nand);
	} else {
		panel_root(out, len);
	}
	for (part = strtok(p, "/"); part; part = strtok(NULL, "/")) {
		if (strcmp(part, "..") == 0) {
			last_error = 3;
			return 0;
		}
		if (strcmp(part, ".") != 0)
			append_component(out, len, part);
	}
	return 1;
}

static void to_filetime(time_t t, filetime *ft)
{
	unsigned long long v = ((unsigned long long)t + 11644473600ULL) * 10000000ULL;
	ft->low = (unsigned int)v;
	ft->high = (unsigned int)(v >> 32);
}

static unsigned int attributes(const struct stat *st)
{
	return S_ISDIR(st->st_mode) ? ATTR_DIRECTORY : ATTR_NORMAL;
}

/* The next entry of a find handle matching its pattern, or 0 (ERROR_NO_MORE_FILES). */
static int find_next(struct ce_handle *h, ce_find_data *d)
{
	struct dirent *e;
	struct stat st;
	char path[1300];
	while ((e = readdir(h->dir)) != NULL) {
		if (strcmp(e->d_name, ".") == 0 || strcmp(e->d_name, "..") == 0)
			continue;
		if (fnmatch(h->pattern, e->d_name, FNM_CASEFOLD) != 0)
			continue;
		snprintf(path, sizeof path, "%s/%s", h->path, e->d_name);
		if (stat(path, &st) != 0)
			continue;
		memset(d, 0, sizeof *d);
		d->dwFileAttributes = attributes(&st);
		to_filetime(st.st_ctime, &d->ftCreationTime);
		to_filetime(st.st_atime, &d->ftLastAccessTime);
		to_filetime(st.st_mtime, &d->ftLastWriteTime);
		if (!S_ISDIR(st.st_mode)) {
			d->nFileSizeHigh = (unsigned int)((unsigned long long)st.st_size >> 32);
			d->nFileSizeLow = (unsigned int)st.st_size;
		}
		d->dwOID = (unsigned int)st.st_ino;
		from_utf8(e->d_name, d->cFileName, 260);
		return 1;
	}
	last_error = 18;
	return 0;
}

/* Opens a search for "dir\pattern" ("*.*" matches every name, as on the panel). */
static struct ce_handle *find_open(const unsigned short *spec)
{
	struct ce_handle *h = calloc(1, sizeof *h);
	char *slash;
	if (!h || !device_path(spec, h->path, sizeof h->path)) {
		free(h);
		return NULL;
	}
	slash = strrchr(h->path, '/');
	snprintf(h->pattern, sizeof h->pattern, "%s", slash + 1);
	*slash = 0;
	if (strcmp(h->pattern, "*.*") == 0)
		snprintf(h->pattern, sizeof h->pattern, "*");
	h->fd = -1;
	h->dir = opendir(h->path);
	if (!h->dir) {
		set_error_errno();
		free(h);
		return NULL;
	}
	return h;
}

int CeRapiInitEx(rapiinit *init)
{
	char root[1024];
	struct stat st;
	panel_root(root, sizeof root);
	rapi_connected = stat(root, &st) == 0 && S_ISDIR(st.st_mode);
	if (init) {
		init->heRapiInit = NULL;
		init->hrRapiInit = rapi_connected ? 0 : E_FAIL_;
	}
	return rapi_connected ? 0 : (int)E_FAIL_;
}

int CeRapiInit(void)
{
	return CeRapiInitEx(NULL);
}

int CeRapiUninit(void)
{
	rapi_connected = 0;
	return 0;
}

unsigned int CeGetLastError(void)
{
	return last_error;
}

int CeCreateDirectory(const unsigned short *path, void *security)
{
	char local[1024];
	(void)security;
	if (!device_path(path, local, sizeof local))
		return 0;
	return mkdir(local, 0755) == 0 ? 1 : (int)set_error_errno();
}

int CeRemoveDirectory(const unsigned short *path)
{
	char local[1024];
	if (!device_path(path, local, sizeof local))
		return 0;
	return rmdir(local) == 0 ? 1 : (int)set_error_errno();
}

int CeDeleteFile(const unsigned short *path)
{
	char local[1024];
	if (!device_path(path, local, sizeof local))
		return 0;
	return unlink(local) == 0 ? 1 : (int)set_error_errno();
}

int CeCopyFile(const unsigned short *existing, const unsigned short *copy, int fail_if_exists)
{
	char from[1024], to[1024];
	struct stat st;
	if (!device_path(existing, from, sizeof from) || !device_path(copy, to, sizeof to))
		return 0;
	if (stat(from, &st) != 0 || S_ISDIR(st.st_mode)) {
		last_error = 2;	/* ERROR_FILE_NOT_FOUND */
		return 0;
	}
	if (fail_if_exists && stat(to, &st) == 0) {
		last_error = 80;	/* ERROR_FILE_EXISTS */
		return 0;
	}
	if (!copy_file(from, to)) {
		last_error = 5;
		return 0;
	}
	return 1;
}

unsigned int CeGetFileAttributes(const unsigned short *path)
{
	char local[1024];
	struct stat st;
	if (!device_path(path, local, sizeof local))
		return 0xFFFFFFFFu;
	if (stat(local, &st) != 0) {
		set_error_errno();
		return 0xFFFFFFFFu;
	}
	return attributes(&st);
}

void *CeFindFirstFile(const unsigned short *spec, ce_find_data *data)
{
	struct ce_handle *h = find_open(spec);
	if (!h)
		return INVALID_HANDLE;
	if (!find_next(h, data)) {
		closedir(h->dir);
		free(h);
		last_error = 2;
		return INVALID_HANDLE;
	}
	return h;
}

int CeFindNextFile(void *handle, ce_find_data *data)
{
	struct ce_handle *h = handle;
	if (!h || handle == INVALID_HANDLE || !h->dir)
		return 0;
	return find_next(h, data);
}

int CeFindClose(void *handle)
{
	struct ce_handle *h = handle;
	if (!h || handle == INVALID_HANDLE || !h->dir)
		return 0;
	closedir(h->dir);
	free(h);
	return 1;
}

/* All entries matching SPEC in one buffer, freed by CeRapiFreeBuffer. */
int CeFindAllFiles(const unsigned short *spec, unsigned int flags, unsigned int *count, ce_find_data **found)
{
	struct ce_handle *h = find_open(spec);
	ce_find_data d, *list = NULL, *more;
	unsigned int n = 0;
	if (count)
		*count = 0;
	if (found)
		*found = NULL;
	if (!h)
		return 0;
	while (find_next(h, &d)) {
		if ((flags & FAF_FOLDERS_ONLY) && !(d.dwFileAttributes & ATTR_DIRECTORY))
			continue;
		more = realloc(list, (n + 1) * sizeof d);
		if (!more)
			break;
		list = more;
		list[n++] = d;
	}
	closedir(h->dir);
	free(h);
	if (count)
		*count = n;
	if (found)
		*found = list;
	else
		free(list);
	return 1;
}

int CeRapiFreeBuffer(void *buffer)
{
	free(buffer);
	return 0;
}

void *CeCreateFile(const unsigned short *path, unsigned int access, unsigned int share, void *security,
	unsigned int creation, unsigned int flags, void *template_file)
{
	static const int modes[] = { 0, O_CREAT | O_EXCL, O_CREAT | O_TRUNC, 0, O_CREAT, O_TRUNC };
	struct ce_handle *h;
	int oflags, fd;
	char local[1024];
	(void)share; (void)security; (void)flags; (void)template_file;
	if (!device_path(path, local, sizeof local) || creation < 1 || creation > 5)
		return INVALID_HANDLE;
	if ((access & 0xC0000000u) == 0xC0000000u)
		oflags = O_RDWR;
	else if (access & 0x40000000u)	/* GENERIC_WRITE */
		oflags = O_WRONLY;
	else
		oflags = O_RDONLY;
	fd = open(local, oflags | modes[creation], 0644);
	if (fd < 0) {
		set_error_errno();
		return INVALID_HANDLE;
	}
	h = calloc(1, sizeof *h);
	if (!h) {
		close(fd);
		return INVALID_HANDLE;
	}
	h->fd = fd;
	return h;
}

int CeReadFile(void *handle, void *buffer, unsigned int size, unsigned int *done, void *overlapped)
{
	struct ce_handle *h = handle;
	ssize_t n;
	(void)overlapped;
	if (done)
		*done = 0;
	if (!h || handle == INVALID_HANDLE || h->fd < 0)
		return 0;
	n = read(h->fd, buffer, size);
	if (n < 0)
		return (int)set_error_errno();
	if (done)
		*done = (unsigned int)n;
	return 1;
}

int CeWriteFile(void *handle, const void *buffer, unsigned int size, unsigned int *done, void *overlapped)
{
	struct ce_handle *h = handle;
	ssize_t n;
	(void)overlapped;
	if (done)
		*done = 0;
	if (!h || handle == INVALID_HANDLE || h->fd < 0)
		return 0;
	n = write(h->fd, buffer, size);
	if (n < 0)
		return (int)set_error_errno();
	if (done)
		*done = (unsigned int)n;
	return 1;
}

unsigned int CeGetFileSize(void *handle, unsigned int *high)
{
	struct ce_handle *h = handle;
	struct stat st;
	if (!h || handle == INVALID_HANDLE || h->fd < 0 || fstat(h->fd, &st) != 0)
		return 0xFFFFFFFFu;
	if (high)
		*high = (unsigned int)((unsigned long long)st.st_size >> 32);
	return (unsigned int)st.st_size;
}

int CeCloseHandle(void *handle)
{
	struct ce_handle *h = handle;
	if (!h || handle == INVALID_HANDLE || h->fd < 0)
		return 0;
	close(h->fd);
	free(h);
	return 1;
}

int CeCreateProcess(const unsigned short *app, const unsigned short *args, void *process_security,
	void *thread_security, int inherit, unsigned int flags, void *env, const unsigned short *cwd,
	void *startup, process_information *info)
{
	char local[1024], root[1024], name[1024], line[1024];
	struct stat st;
	FILE *f;
	(void)process_security; (void)thread_security; (void)inherit; (void)flags; (void)env; (void)cwd; (void)startup;
	if (!device_path(app, local, sizeof local))
		return 0;
	if (stat(local, &st) != 0 || S_ISDIR(st.st_mode)) {
		last_error = 2;
		return 0;
	}
	to_utf8(app, name, sizeof name);
	to_utf8(args, line, sizeof line);
	panel_root(root, sizeof root);
	strncat(root, "/.started", sizeof root - strlen(root) - 1);
	f = fopen(root, "a");
	if (f) {
		fprintf(f, "%s %s\n", name, line);
		fclose(f);
	}
	if (info)
		memset(info, 0, sizeof *info);
	return 1;
}
