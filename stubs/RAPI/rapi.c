/*
 * Stand-in for rapi.dll, the PC side of the WinCE RAPI link over USB that the designer's
 * RemoteDeviceAccess (025) uses for download/upload. It is not the real library: no device is
 * reached. A local folder stands for the panel's file system root: $VALLERA_RAPI_DIR, or by
 * default Panel/ beside this library (in the program folder). With no such folder there is no
 * panel and CeRapiInitEx fails. A panel path "\System_Disk\HMI\Project" is the folder
 * System_Disk/HMI/Project below it. CeCreateProcess starts nothing: when the program file is
 * there, the call is noted in the file ".processes" of the root and succeeds.
 * Only the calls of RemoteDeviceAccess are here. Strings come as UTF-16 (CharSet.Unicode).
 */
#define _GNU_SOURCE
#include <dirent.h>
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

#define INVALID_HANDLE ((void *)(intptr_t)-1)
#define E_FAIL 0x80004005u
#define HANDLE_FILE 0x46494c45
#define HANDLE_FIND 0x46494e44

typedef struct { int cbSize; void *heRapiInit; unsigned int hrRapiInit; } RAPIINIT;
typedef struct { uint32_t low, high; } FILETIME;
typedef struct {
	uint32_t dwFileAttributes;
	FILETIME ftCreationTime, ftLastAccessTime, ftLastWriteTime;
	uint32_t nFileSizeHigh, nFileSizeLow, dwOID;
	uint16_t cFileName[260];
} CE_FIND_DATA;
typedef struct { void *hProcess, *hThread; uint32_t dwProcessId, dwThreadId; } PROCESS_INFORMATION;

typedef struct { int magic; FILE *file; } file_handle;
typedef struct { int magic; DIR *dir; char path[1024]; } find_handle;

static void to_utf8(const uint16_t *s, char *out, size_t len)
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

/* UTF-8 to UTF-16 for the names of CE_FIND_DATA (at most 259 units and the end mark). */
static void to_utf16(const char *s, uint16_t *out, size_t len)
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
			out[n++] = (uint16_t)(0xD800 + (c >> 10));
			out[n++] = (uint16_t)(0xDC00 + (c & 0x3FF));
		} else {
			out[n++] = (uint16_t)c;
		}
	}
	out[n] = 0;
}

static void panel_root(char *out, size_t len)
{
	const char *env = getenv("VALLERA_RAPI_DIR");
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

/* "\System_Disk\HMI" becomes <root>/System_Disk/HMI. */
static void panel_path(const uint16_t *remote, char *out, size_t len)
{
	char name[1024], *p;
	to_utf8(remote, name, sizeof name);
	for (p = name; *p; p++)
		if (*p == '\\')
			*p = '/';
	p = name;
	while (*p == '/')
		p++;
	panel_root(out, len);
	snprintf(out + strlen(out), len - strlen(out), "/%s", p);
	while (strlen(out) > 1 && out[strlen(out) - 1] == '/')
		out[strlen(out) - 1] = 0;
}

int CeRapiInitEx(RAPIINIT *init)
{
	char root[1024];
	struct stat st;
	panel_root(root, sizeof root);
	init->heRapiInit = NULL;
	init->hrRapiInit = (stat(root, &st) == 0 && S_ISDIR(st.st_mode)) ? 0 : E_FAIL;
	return (int)init->hrRapiInit;
}

int CeRapiUninit(void)
{
	return 0;
}

int CeCreateDirectory(const uint16_t *path, void *security)
{
	char p[1100];
	(void)security;
	panel_path(path, p, sizeof p);
	return mkdir(p, 0777) == 0;
}

int CeRemoveDirectory(const uint16_t *path)
{
	char p[1100];
	panel_path(path, p, sizeof p);
	return rmdir(p) == 0;
}

unsigned int CeGetFileAttributes(const uint16_t *path)
{
	char p[1100];
	struct stat st;
	panel_path(path, p, sizeof p);
	if (stat(p, &st) != 0)
		return 0xFFFFFFFFu;
	return S_ISDIR(st.st_mode) ? 0x10u : 0x80u;
}

int CeDeleteFile(const uint16_t *path)
{
	char p[1100];
	panel_path(path, p, sizeof p);
	return unlink(p) == 0;
}

int CeCopyFile(const uint16_t *from, const uint16_t *to, int fail_if_exists)
{
	char src[1100], dst[1100], buf[65536];
	size_t n;
	FILE *in, *out;
	panel_path(from, src, sizeof src);
	panel_path(to, dst, sizeof dst);
	if (fail_if_exists && access(dst, F_OK) == 0)
		return 0;
	in = fopen(src, "rb");
	if (!in)
		return 0;
	out = fopen(dst, "wb");
	if (!out) {
		fclose(in);
		return 0;
	}
	while ((n = fread(buf, 1, sizeof buf, in)) > 0)
		fwrite(buf, 1, n, out);
	fclose(in);
	fclose(out);
	return 1;
}

static int fill_find_data(find_handle *h, CE_FIND_DATA *data)
{
	struct dirent *e = readdir(h->dir);
	char p[2100];
	struct stat st;
	if (!e)
		return 0;
	memset(data, 0, sizeof *data);
	snprintf(p, sizeof p, "%s/%s", h->path, e->d_name);
	if (stat(p, &st) == 0) {
		data->dwFileAttributes = S_ISDIR(st.st_mode) ? 0x10u : 0x80u;
		data->nFileSizeLow = (uint32_t)((uint64_t)st.st_size & 0xFFFFFFFFu);
		data->nFileSizeHigh = (uint32_t)((uint64_t)st.st_size >> 32);
	}
	to_utf16(e->d_name, data->cFileName, 260);
	return 1;
}

/* Only the pattern "folder\*" (every entry of the folder) is understood. */
void *CeFindFirstFile(const uint16_t *pattern, CE_FIND_DATA *data)
{
	find_handle *h = calloc(1, sizeof *h);
	char *star;
	panel_path(pattern, h->path, sizeof h->path);
	star = strrchr(h->path, '/');
	if (star && strcmp(star, "/*") == 0)
		*star = 0;
	h->magic = HANDLE_FIND;
	h->dir = opendir(h->path);
	if (!h->dir || !fill_find_data(h, data)) {
		if (h->dir)
			closedir(h->dir);
		free(h);
		return INVALID_HANDLE;
	}
	return h;
}

int CeFindNextFile(void *handle, CE_FIND_DATA *data)
{
	find_handle *h = handle;
	if (!h || handle == INVALID_HANDLE || h->magic != HANDLE_FIND)
		return 0;
	return fill_find_data(h, data);
}

int CeFindClose(void *handle)
{
	find_handle *h = handle;
	if (!h || handle == INVALID_HANDLE || h->magic != HANDLE_FIND)
		return 0;
	closedir(h->dir);
	h->magic = 0;
	free(h);
	return 1;
}

/* Reading (GENERIC_READ, an existing file) or writing (a new or emptied file). */
void *CeCreateFile(const uint16_t *path, unsigned int access_mode, unsigned int share, void *security,
	unsigned int creation, unsigned int flags, void *template_file)
{
	char p[1100];
	FILE *f;
	file_handle *h;
	(void)share; (void)security; (void)creation; (void)flags; (void)template_file;
	panel_path(path, p, sizeof p);
	f = fopen(p, (access_mode & 0x40000000u) ? "wb" : "rb");
	if (!f)
		return INVALID_HANDLE;
	h = calloc(1, sizeof *h);
	h->magic = HANDLE_FILE;
	h->file = f;
	return h;
}

int CeReadFile(void *handle, void *buffer, int count, int *read, void *overlapped)
{
	file_handle *h = handle;
	(void)overlapped;
	if (!h || handle == INVALID_HANDLE || h->magic != HANDLE_FILE)
		return 0;
	*read = (int)fread(buffer, 1, (size_t)count, h->file);
	return !ferror(h->file);
}

int CeWriteFile(void *handle, const void *buffer, int count, int *written, void *overlapped)
{
	file_handle *h = handle;
	(void)overlapped;
	if (!h || handle == INVALID_HANDLE || h->magic != HANDLE_FILE)
		return 0;
	*written = (int)fwrite(buffer, 1, (size_t)count, h->file);
	return *written == count;
}

int CeCloseHandle(void *handle)
{
	file_handle *h = handle;
	if (!h || handle == INVALID_HANDLE || h->magic != HANDLE_FILE)
		return 0;
	fclose(h->file);
	h->magic = 0;
	free(h);
	return 1;
}

int CeCreateProcess(const uint16_t *application, const uint16_t *command_line, void *pa, void *ta, int inherit,
	int flags, void *environment, void *directory, void *startup, PROCESS_INFORMATION *info)
{
	char app[1100], args[1024], log[1100];
	FILE *f;
	(void)pa; (void)ta; (void)inherit; (void)flags; (void)environment; (void)directory; (void)startup;
	memset(info, 0, sizeof *info);
	panel_path(application, app, sizeof app);
	if (access(app, F_OK) != 0)
		return 0;
	to_utf8(command_line, args, sizeof args);
	panel_root(log, sizeof log);
	strncat(log, "/.processes", sizeof log - strlen(log) - 1);
	f = fopen(log, "a");
	if (f) {
		to_utf8(application, app, sizeof app);
		fprintf(f, "%s %s\n", app, args);
		fclose(f);
	}
	return 1;
}
