/*
 * Stand-in for the Windows print spooler (winspool.drv) on Linux under Mono.
 *
 * Replaces the spooler functions that Data/Printer.cs calls to send a raw ESC/POS job to a printer
 * by its name: OpenPrinterA, StartDocPrinterA, StartPagePrinter, WritePrinter, EndPagePrinter,
 * EndDocPrinter, ClosePrinter. Mono looks for DllImport("winspool.drv") as libwinspool.drv.so
 * beside the exe; the build compiles this file there with gcc.
 *
 * Each job's bytes go to one file per job and printer, <printer>-<date>-<time>-<pid>-<n>.prn, in
 * the folder named by CYTAVIK_SPOOL_DIR (default /tmp/cytavik-spool), where a person or a test can
 * read them. When lp is installed, the finished file is also handed to the CUPS queue of the same
 * name (lp -d <printer> -o raw), unless CYTAVIK_SPOOL_LP is "0".
 */
#include <errno.h>
#include <fcntl.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/time.h>
#include <sys/wait.h>
#include <time.h>
#include <unistd.h>

typedef struct { char *name; FILE *file; char path[4096]; } Printer;
typedef struct { const char *docName; const char *outputFile; const char *dataType; } DocInfo1;

int OpenPrinterA(const char *name, void **handle, void *defaults)
{
	if (!name || !*name || !handle) { errno = EINVAL; return 0; }
	Printer *printer = calloc(1, sizeof *printer);
	printer->name = strdup(name);
	*handle = printer;
	return 1;
}

int StartDocPrinterA(void *handle, int level, DocInfo1 *info)
{
	static int jobs;
	Printer *printer = handle;
	const char *dir = getenv("CYTAVIK_SPOOL_DIR");
	char name[256];
	struct timeval now;
	struct tm tm;
	size_t i;

	if (!printer || printer->file) return 0;
	if (!dir || !*dir) dir = "/tmp/cytavik-spool";
	mkdir(dir, 0777);
	for (i = 0; printer->name[i] && i < sizeof name - 1; i++) {
		char c = printer->name[i];
		name[i] = (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '.' || c == '_' || c == '-' ? c : '_';
	}
	name[i] = 0;
	gettimeofday(&now, NULL);
	localtime_r(&now.tv_sec, &tm);
	int job = __sync_add_and_fetch(&jobs, 1);
	snprintf(printer->path, sizeof printer->path, "%s/%s-%04d%02d%02d-%02d%02d%02d.%06ld-%d-%d.prn", dir, name,
		tm.tm_year + 1900, tm.tm_mon + 1, tm.tm_mday, tm.tm_hour, tm.tm_min, tm.tm_sec, (long)now.tv_usec, (int)getpid(), job);
	printer->file = fopen(printer->path, "wb");
	return printer->file ? job : 0;
}

int StartPagePrinter(void *handle) { Printer *printer = handle; return printer && printer->file; }

int EndPagePrinter(void *handle) { Printer *printer = handle; return printer && printer->file; }

int WritePrinter(void *handle, const void *bytes, unsigned count, unsigned *written)
{
	Printer *printer = handle;
	if (!printer || !printer->file) return 0;
	*written = fwrite(bytes, 1, count, printer->file);
	return *written == count;
}

/* Hands the job to CUPS through a grandchild, so nothing waits for lp and no zombie is left. */
static void HandToCups(const char *name, const char *path)
{
	const char *lp = access("/usr/bin/lp", X_OK) == 0 ? "/usr/bin/lp" : access("/usr/local/bin/lp", X_OK) == 0 ? "/usr/local/bin/lp" : NULL;
	const char *setting = getenv("CYTAVIK_SPOOL_LP");
	if (!lp || (setting && strcmp(setting, "0") == 0)) return;

	pid_t child = fork();
	if (child == 0) {
		if (fork() == 0) {
			int null = open("/dev/null", O_RDWR);
			dup2(null, 0); dup2(null, 1); dup2(null, 2);
			execl(lp, "lp", "-d", name, "-o", "raw", path, (char *)NULL);
			_exit(127);
		}
		_exit(0);
	}
	if (child > 0) waitpid(child, NULL, 0);
}

int EndDocPrinter(void *handle)
{
	Printer *printer = handle;
	if (!printer || !printer->file) return 0;
	int ok = fclose(printer->file) == 0;
	printer->file = NULL;
	if (ok) HandToCups(printer->name, printer->path);
	return ok;
}

int ClosePrinter(void *handle)
{
	Printer *printer = handle;
	if (!printer) return 0;
	if (printer->file) fclose(printer->file);
	free(printer->name);
	free(printer);
	return 1;
}
