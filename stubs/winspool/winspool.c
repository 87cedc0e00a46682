/* Stand-in for the Windows printer spooler (winspool.Drv), for priraTia.RawPrinterHelper under Mono.
   A printer is a folder under the spool folder named by the environment variable WINSPOOL_DIR;
   OpenPrinterA refuses any other name, and each document becomes a new file jobN.prn in that folder. */
#include <errno.h>
#include <fcntl.h>
#include <limits.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

typedef struct { char *pDocName, *pOutputFile, *pDatatype; } DOC_INFO_1A;
typedef struct { char dir[PATH_MAX]; int fd; } Printer;

int OpenPrinterA(const char *name, Printer **ph, void *defaults)
{
	const char *spool = getenv("WINSPOOL_DIR");
	struct stat st;
	Printer *p;
	if (!ph) { errno = EINVAL; return 0; }
	*ph = NULL;
	if (!spool || !name || !*name || strchr(name, '/') || !strcmp(name, ".") || !strcmp(name, "..")) { errno = ENOENT; return 0; }
	if (!(p = malloc(sizeof *p))) return 0;
	snprintf(p->dir, sizeof p->dir, "%s/%s", spool, name);
	if (stat(p->dir, &st) || !S_ISDIR(st.st_mode)) { free(p); errno = ENOENT; return 0; }
	p->fd = -1;
	*ph = p;
	return 1;
}

/* Returns the job number, as the spooler does; 0 on failure. */
int StartDocPrinterA(Printer *p, int level, DOC_INFO_1A *di)
{
	char path[PATH_MAX + 32];
	int job;
	if (!p || p->fd >= 0 || level < 1 || level > 3 || !di) { errno = EINVAL; return 0; }
	for (job = 1; ; job++) {
		snprintf(path, sizeof path, "%s/job%d.prn", p->dir, job);
		if ((p->fd = open(path, O_WRONLY | O_CREAT | O_EXCL, 0644)) >= 0) return job;
		if (errno != EEXIST) return 0;
	}
}

int StartPagePrinter(Printer *p) { if (p && p->fd >= 0) return 1; errno = EINVAL; return 0; }
int EndPagePrinter(Printer *p) { if (p && p->fd >= 0) return 1; errno = EINVAL; return 0; }

int WritePrinter(Printer *p, const char *buf, int count, int *written)
{
	ssize_t n;
	if (!p || p->fd < 0 || !written || count < 0 || (count && !buf)) { errno = EINVAL; return 0; }
	for (*written = 0; *written < count; *written += n)
		if ((n = write(p->fd, buf + *written, count - *written)) < 0) return 0;
	return 1;
}

int EndDocPrinter(Printer *p)
{
	int r;
	if (!p || p->fd < 0) { errno = EINVAL; return 0; }
	r = close(p->fd);
	p->fd = -1;
	return r == 0;
}

int ClosePrinter(Printer *p)
{
	if (!p) { errno = EINVAL; return 0; }
	if (p->fd >= 0) close(p->fd);
	free(p);
	return 1;
}
