/*
 * lmmc.c - stand-in for lmmc.dll, the client of the LMMC transfer service (ralraro.MMC).
 * Built into liblmmc.so beside ralraro.dll. A real TCP client of stubs/lmmcd (the stand-in
 * back-office server), with only the mmc_* entry points the code calls.
 *
 * Strings cross as UTF-16 (2-byte units); returned strings are owned by this library and
 * stay valid until the next call. Local Windows paths (\landix\datimp\x) map '\' to '/'.
 *
 * Line protocol (UTF-8, fields separated by TAB, lines end with LF; the server answers
 * "OK[\t<value>]" or "ERR\t<text>"):
 *   HELLO <secret>                 open the session
 *   LOGIN <user> <password>
 *   DATETIME                       -> OK <yyyyMMddHHmmss> (server local time)
 *   QUIT                           log out
 *   EXISTS <dir> <name>            dir = remote directory id (3 DOWNLOAD, 4 ENV, 6 POBOX ...)
 *   DELETE <dir> <name>
 *   GET <dir> <name>               -> OK <size>, then <size> bytes
 *   PUT <dir> <name> <size>        followed by <size> bytes
 *   LIST <dir> <mask>              -> OK <n>, then n lines "<name>\t<size>"
 *   EXEC <flags> <command> <size>  followed by <size> bytes of input (size -1: none)
 *                                  -> OK <size>, then <size> bytes of output (size -1: none)
 */
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <netdb.h>
#include <sys/socket.h>
#include <sys/time.h>

typedef uint16_t u16;

static int sock = -1;
static char inbuf[4096];
static int inlen = 0, inpos = 0;
static char line[4096];

static u16 wresponse[64];
static u16 wfindname[1024];
static u16 wfilename[1024];

/* listing snapshot taken by findfirst */
static char **lnames = NULL;
static int *lsizes = NULL;
static int lcount = 0, lpos = 0;

/* progress figures of the last transfer */
static int procstate = 0, filesize = 0, filetransf = 0;

/* ---- strings ---- */

static char *toutf8(const u16 *w)
{
	size_t n = 0, i, o = 0;
	char *s;
	if (w == NULL) { s = malloc(1); s[0] = 0; return s; }
	while (w[n]) n++;
	s = malloc(n * 3 + 1);
	for (i = 0; i < n; i++) {
		uint32_t c = w[i];
		if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && w[i + 1] >= 0xDC00 && w[i + 1] < 0xE000) {
			c = 0x10000 + ((c - 0xD800) << 10) + (w[i + 1] - 0xDC00);
			i++;
		}
		if (c < 0x80) s[o++] = (char)c;
		else if (c < 0x800) { s[o++] = 0xC0 | (c >> 6); s[o++] = 0x80 | (c & 0x3F); }
		else if (c < 0x10000) { s[o++] = 0xE0 | (c >> 12); s[o++] = 0x80 | ((c >> 6) & 0x3F); s[o++] = 0x80 | (c & 0x3F); }
		else { s[o++] = 0xF0 | (c >> 18); s[o++] = 0x80 | ((c >> 12) & 0x3F); s[o++] = 0x80 | ((c >> 6) & 0x3F); s[o++] = 0x80 | (c & 0x3F); }
	}
	s[o] = 0;
	return s;
}

static void toutf16(const char *s, u16 *w, size_t max)
{
	const unsigned char *p = (const unsigned char *)s;
	size_t o = 0;
	while (*p && o + 2 < max) {
		uint32_t c = *p++;
		if (c >= 0xF0) { c = ((c & 0x07) << 18) | ((p[0] & 0x3F) << 12) | ((p[1] & 0x3F) << 6) | (p[2] & 0x3F); p += 3; }
		else if (c >= 0xE0) { c = ((c & 0x0F) << 12) | ((p[0] & 0x3F) << 6) | (p[1] & 0x3F); p += 2; }
		else if (c >= 0xC0) { c = ((c & 0x1F) << 6) | (p[0] & 0x3F); p += 1; }
		if (c >= 0x10000) { c -= 0x10000; w[o++] = 0xD800 + (c >> 10); w[o++] = 0xDC00 + (c & 0x3FF); }
		else w[o++] = (u16)c;
	}
	w[o] = 0;
}

/* Local path: UTF-8 with '\' mapped to '/' */
static char *localpath(const u16 *w)
{
	char *s = toutf8(w), *p;
	for (p = s; *p; p++) if (*p == '\\') *p = '/';
	return s;
}

/* ---- socket ---- */

static int sendall(const void *buf, size_t n)
{
	const char *p = buf;
	while (n > 0) {
		ssize_t k = send(sock, p, n, MSG_NOSIGNAL);
		if (k <= 0) return 0;
		p += k; n -= k;
	}
	return 1;
}

static int recvbyte(void)
{
	if (inpos >= inlen) {
		ssize_t k = recv(sock, inbuf, sizeof inbuf, 0);
		if (k < 0 && errno == EINTR) return recvbyte();
		if (k <= 0) return -1;
		inlen = (int)k; inpos = 0;
	}
	return (unsigned char)inbuf[inpos++];
}

static int recvall(char *buf, long n)
{
	while (n > 0) {
		if (inpos < inlen) {
			long k = inlen - inpos < n ? inlen - inpos : n;
			memcpy(buf, inbuf + inpos, k);
			inpos += k; buf += k; n -= k;
		} else {
			ssize_t k = recv(sock, buf, n, 0);
			if (k < 0 && errno == EINTR) continue;
			if (k <= 0) return 0;
			buf += k; n -= k;
		}
	}
	return 1;
}

/* Reads one answer line into `line`; returns 1 when it starts with OK. The value after the
   tab (if any) is left in *value. */
static int answer(char **value)
{
	int n = 0, c;
	while ((c = recvbyte()) >= 0 && c != '\n')
		if (n < (int)sizeof line - 1) line[n++] = (char)c;
	line[n] = 0;
	if (value) *value = strchr(line, '\t') ? strchr(line, '\t') + 1 : line + n;
	return c >= 0 && strncmp(line, "OK", 2) == 0;
}

static int command(const char *fmt, const char *a, const char *b, const char *c, char **value)
{
	char buf[8192];
	if (sock < 0) return 0;
	snprintf(buf, sizeof buf, fmt, a, b, c);
	if (!sendall(buf, strlen(buf))) return 0;
	return answer(value);
}

/* ---- entry points ---- */

void mmc_setmessagew(void *hwnd, int msg)
{
	/* Progress is not posted into the window queue; the gauge keeps the steps the code reports. */
	(void)hwnd; (void)msg;
}

void mmc_disconnectw(void)
{
	if (sock >= 0) close(sock);
	sock = -1;
	inlen = inpos = 0;
}

int mmc_connectw(const u16 *host, const u16 *port, const u16 *secret)
{
	struct addrinfo hints, *res, *ai;
	struct timeval tv = { 120, 0 };
	char *h = toutf8(host), *p = toutf8(port), *s = toutf8(secret);
	int ok = 0;
	mmc_disconnectw();
	memset(&hints, 0, sizeof hints);
	hints.ai_socktype = SOCK_STREAM;
	if (getaddrinfo(h, p, &hints, &res) == 0) {
		for (ai = res; ai && sock < 0; ai = ai->ai_next) {
			sock = socket(ai->ai_family, ai->ai_socktype, ai->ai_protocol);
			if (sock >= 0 && connect(sock, ai->ai_addr, ai->ai_addrlen) != 0) { close(sock); sock = -1; }
		}
		freeaddrinfo(res);
	}
	if (sock >= 0) {
		setsockopt(sock, SOL_SOCKET, SO_RCVTIMEO, &tv, sizeof tv);
		ok = command("HELLO\t%s\n", s, "", "", NULL);
		if (!ok) mmc_disconnectw();
	}
	free(h); free(p); free(s);
	return ok;
}

int mmc_loginw(const u16 *user, const u16 *pass)
{
	char *u = toutf8(user), *p = toutf8(pass);
	int ok = command("LOGIN\t%s\t%s\n", u, p, "", NULL);
	free(u); free(p);
	return ok;
}

int mmc_quitw(void)
{
	return command("QUIT\n", "", "", "", NULL);
}

int mmc_datetimew(void)
{
	char *v;
	wresponse[0] = 0;
	if (!command("DATETIME\n", "", "", "", &v)) return 0;
	toutf16(v, wresponse, sizeof wresponse / sizeof wresponse[0]);
	return 1;
}

const u16 *mmc_responsew(void)
{
	return wresponse;
}

static int dircmd(const char *verb, int dir, const u16 *name, char **value)
{
	char d[16], fmt[32], *n = toutf8(name);
	int ok;
	snprintf(d, sizeof d, "%d", dir);
	snprintf(fmt, sizeof fmt, "%s\t%%s\t%%s%%s\n", verb);
	ok = command(fmt, d, n, "", value);
	free(n);
	return ok;
}

int mmc_fileexistsw(int dir, const u16 *name)
{
	return dircmd("EXISTS", dir, name, NULL);
}

int mmc_filedeletew(int dir, const u16 *name)
{
	return dircmd("DELETE", dir, name, NULL);
}

/* Receives `size` bytes into the local file (or discards them when path is NULL). */
static int receivefile(const char *path, long size)
{
	char buf[65536];
	FILE *f = path ? fopen(path, "wb") : NULL;
	int ok = 1;
	procstate = 301; filesize = (int)size; filetransf = 0;
	while (size > 0) {
		long k = size < (long)sizeof buf ? size : (long)sizeof buf;
		if (!recvall(buf, k)) { ok = 0; break; }
		if (f && fwrite(buf, 1, k, f) != (size_t)k) ok = 0;
		size -= k; filetransf += (int)k; procstate = 302;
	}
	if (path && !f) ok = 0;
	if (f && fclose(f) != 0) ok = 0;
	procstate = 304;
	return ok;
}

int mmc_getfilew(int dir, const u16 *remote, const u16 *local)
{
	char *v, *path;
	long size;
	int ok;
	toutf16("", wfilename, 2);
	if (!dircmd("GET", dir, remote, &v)) return 0;
	size = atol(v);
	{ char *r = toutf8(remote); toutf16(r, wfilename, sizeof wfilename / sizeof wfilename[0]); free(r); }
	path = localpath(local);
	ok = receivefile(path, size);
	if (!ok) remove(path);
	free(path);
	return ok;
}

/* Sends a local file's bytes after the command line; `fmt` holds one %ld for the size. */
static int sendfile_cmd(const char *head, const char *path)
{
	char buf[65536];
	FILE *f = fopen(path, "rb");
	long size;
	int ok = 1;
	if (f == NULL || sock < 0) { if (f) fclose(f); return 0; }
	fseek(f, 0, SEEK_END); size = ftell(f); fseek(f, 0, SEEK_SET);
	snprintf(buf, sizeof buf, "%s\t%ld\n", head, size);
	procstate = 201; filesize = (int)size; filetransf = 0;
	ok = sendall(buf, strlen(buf));
	while (ok && size > 0) {
		size_t k = fread(buf, 1, sizeof buf, f);
		if (k == 0) { ok = 0; break; }
		ok = sendall(buf, k);
		size -= (long)k; filetransf += (int)k; procstate = 202;
	}
	fclose(f);
	procstate = 204;
	return ok;
}

int mmc_sendfilew(const u16 *local, int dir, const u16 *remote)
{
	char head[4096], *path = localpath(local), *r = toutf8(remote);
	int ok;
	snprintf(head, sizeof head, "PUT\t%d\t%s", dir, r);
	toutf16(r, wfilename, sizeof wfilename / sizeof wfilename[0]);
	ok = sendfile_cmd(head, path) && answer(NULL);
	free(path); free(r);
	return ok;
}

void mmc_findclosew(void)
{
	int i;
	for (i = 0; i < lcount; i++) free(lnames[i]);
	free(lnames); free(lsizes);
	lnames = NULL; lsizes = NULL; lcount = lpos = 0;
	wfindname[0] = 0;
}

static int findcurrent(void)
{
	if (lpos >= lcount) { wfindname[0] = 0; return 1; }
	toutf16(lnames[lpos], wfindname, sizeof wfindname / sizeof wfindname[0]);
	return 0;
}

/* Takes a snapshot of the listing, so entries may be deleted while it is walked. 0 = found. */
int mmc_findfirstw(int dir, const u16 *mask)
{
	char *v;
	int n, i, c, k;
	mmc_findclosew();
	if (!dircmd("LIST", dir, mask, &v)) return 1;
	n = atoi(v);
	lnames = calloc(n > 0 ? n : 1, sizeof(char *));
	lsizes = calloc(n > 0 ? n : 1, sizeof(int));
	for (i = 0; i < n; i++) {
		char *tab;
		k = 0;
		while ((c = recvbyte()) >= 0 && c != '\n')
			if (k < (int)sizeof line - 1) line[k++] = (char)c;
		line[k] = 0;
		if (c < 0) break;
		tab = strchr(line, '\t');
		lsizes[lcount] = tab ? atoi(tab + 1) : 0;
		if (tab) *tab = 0;
		lnames[lcount++] = strdup(line);
	}
	return findcurrent();
}

int mmc_findnextw(void)
{
	if (lpos < lcount) lpos++;
	return findcurrent();
}

const u16 *mmc_findfilenamew(void)
{
	return wfindname;
}

int mmc_findfilesizew(void)
{
	return lpos < lcount ? lsizes[lpos] : 0;
}

int mmc_execw(int flags, const u16 *cmd, const u16 *localin, const u16 *localout)
{
	char head[4096], *c = toutf8(cmd), *in = localpath(localin), *out = localpath(localout), *v;
	int ok;
	procstate = 401;
	if (flags & 0x01) {
		snprintf(head, sizeof head, "EXEC\t%d\t%s", flags, c);
		ok = sendfile_cmd(head, in);
	} else {
		snprintf(head, sizeof head, "EXEC\t%d\t%s\t-1\n", flags, c);
		ok = sock >= 0 && sendall(head, strlen(head));
	}
	procstate = 405;
	if (ok) ok = answer(&v);
	if (ok && atol(v) >= 0)
		ok = receivefile((flags & 0x04) ? out : NULL, atol(v));
	procstate = 407;
	free(c); free(in); free(out);
	return ok;
}

int mmc_proc_statew(void) { return procstate; }
const u16 *mmc_file_namew(void) { return wfilename; }
int mmc_file_sizew(void) { return filesize; }
int mmc_file_transfw(void) { return filetransf; }
