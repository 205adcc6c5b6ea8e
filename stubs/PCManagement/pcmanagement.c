/*
 * Stand-in for PCManagement.dll, the PC side of the panel link (WinCE RAPI over USB, or a COM
 * port). It is not the real library: no device is reached. A local folder stands for the
 * panel's NandFlash\Project folder: $VALLERA_PANEL_DIR, or by default Panel/NandFlash/Project
 * beside this library (in the program folder). With no such folder there is no panel and
 * CreateCommHandle fails. Upload/Download copy files between the PC and that folder; the panel
 * program that CloseFromClassName stops and ExeFile starts is the class name kept in the file
 * ".running" of that folder (no file: the runtime "HMI Executer" runs).
 * Only the calls of the recipe editor (030) are here. Strings come as UTF-16 (CharSet.Unicode).
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>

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

static void panel_dir(char *out, size_t len)
{
	const char *env = getenv("VALLERA_PANEL_DIR");
	Dl_info info;
	char *slash;
	if (env && *env) {
		snprintf(out, len, "%s", env);
		return;
	}
	out[0] = 0;
	if (dladdr((void *)panel_dir, &info) && info.dli_fname)
		snprintf(out, len, "%s", info.dli_fname);
	slash = strrchr(out, '/');
	if (slash)
		slash[1] = 0;
	else
		snprintf(out, len, "./");
	strncat(out, "Panel/NandFlash/Project", len - strlen(out) - 1);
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
