/*
 * Stand-in for zalleria.dll (the Windows CE helper library ralraro imports), built by
 * 001_ralraro/ralraro.csproj into libzalleria.so beside ralraro.dll. Only the entry points the
 * program calls are here.
 *
 * Conventions: strings cross as UTF-16 (2-byte units, NUL-terminated); strings returned are
 * owned by this library and stay valid until the next call on the same handle (or, for calls
 * without a handle, the next call of the same function). Paths come in Windows form
 * (\landix\datimp\x) and are mapped to / here, as Mono does with MONO_IOMAP=all.
 *
 * TextFile: plain UTF-8 lines ending in \n (a \r before it is dropped on read).
 * ZFX: a gzip stream (zlib) of UTF-8 lines ending in \n.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <zlib.h>

typedef uint16_t u16;

/* ---- UTF-16 <-> UTF-8 ---- */

static size_t u16len(const u16 *s)
{
	size_t n = 0;
	if (s)
		while (s[n])
			n++;
	return n;
}

/* malloc'd UTF-8 copy of s ("" for NULL) */
static char *to_utf8(const u16 *s)
{
	size_t n = u16len(s), i, o = 0;
	char *r = malloc(n * 3 + 1);
	for (i = 0; i < n; i++) {
		uint32_t c = s[i];
		if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000) {
			c = 0x10000 + ((c - 0xD800) << 10) + (s[i + 1] - 0xDC00);
			i++;
		}
		if (c < 0x80)
			r[o++] = c;
		else if (c < 0x800) {
			r[o++] = 0xC0 | (c >> 6);
			r[o++] = 0x80 | (c & 0x3F);
		} else if (c < 0x10000) {
			r[o++] = 0xE0 | (c >> 12);
			r[o++] = 0x80 | ((c >> 6) & 0x3F);
			r[o++] = 0x80 | (c & 0x3F);
		} else {
			r[o++] = 0xF0 | (c >> 18);
			r[o++] = 0x80 | ((c >> 12) & 0x3F);
			r[o++] = 0x80 | ((c >> 6) & 0x3F);
			r[o++] = 0x80 | (c & 0x3F);
		}
	}
	r[o] = 0;
	return r;
}

/* UTF-8 bytes s[0..n) into the growing UTF-16 buffer *buf; a byte that is not valid UTF-8 is
 * taken as Latin-1 */
static u16 *from_utf8(const char *s, size_t n, u16 **buf, size_t *cap)
{
	const unsigned char *p = (const unsigned char *)s;
	size_t i = 0, o = 0;
	if (*cap < n + 1) {
		*cap = n + 1;
		*buf = realloc(*buf, *cap * sizeof(u16));
	}
	while (i < n) {
		uint32_t c = p[i];
		int k = c >= 0xF5 ? 0 : c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC2 ? 1 : 0, j;
		if (k && i + k < n) {
			uint32_t v = c & (0x3F >> k);
			for (j = 1; j <= k && (p[i + j] & 0xC0) == 0x80; j++)
				v = (v << 6) | (p[i + j] & 0x3F);
			if (j > k) {
				i += k + 1;
				if (v >= 0x10000) {
					v -= 0x10000;
					(*buf)[o++] = 0xD800 + (v >> 10);
					(*buf)[o++] = 0xDC00 + (v & 0x3FF);
				} else
					(*buf)[o++] = v;
				continue;
			}
		}
		(*buf)[o++] = c;
		i++;
	}
	(*buf)[o] = 0;
	return *buf;
}

/* malloc'd UTF-8 path with \ mapped to / */
static char *to_path(const u16 *s)
{
	char *r = to_utf8(s), *q;
	for (q = r; *q; q++)
		if (*q == '\\')
			*q = '/';
	return r;
}

/* ---- TextFile and ZFX: one handle type, plain FILE* or gzFile ---- */

typedef struct {
	FILE *f;
	gzFile z;
	char *line;
	size_t linecap;
	u16 *out;
	size_t outcap;
} tfile;

static tfile *topen(const u16 *name, const char *mode, int gz)
{
	char *p = to_path(name);
	tfile *t = calloc(1, sizeof(tfile));
	if (gz)
		t->z = gzopen(p, mode);
	else
		t->f = fopen(p, mode);
	free(p);
	if (!t->f && !t->z) {
		free(t);
		return NULL;
	}
	return t;
}

static void tclose(tfile *t)
{
	if (!t)
		return;
	if (t->f)
		fclose(t->f);
	if (t->z)
		gzclose(t->z);
	free(t->line);
	free(t->out);
	free(t);
}

static int tgetc(tfile *t)
{
	return t->f ? getc(t->f) : gzgetc(t->z);
}

/* true as soon as no unread byte remains */
static int teof(tfile *t)
{
	int c;
	if (!t)
		return 1;
	c = tgetc(t);
	if (c == EOF)
		return 1;
	if (t->f)
		ungetc(c, t->f);
	else
		gzungetc(c, t->z);
	return 0;
}

static int twriteln(tfile *t, const u16 *s)
{
	char *u;
	int n;
	if (!t)
		return -1;
	u = to_utf8(s);
	n = strlen(u);
	if (t->f)
		n = fputs(u, t->f) < 0 || fputc('\n', t->f) == EOF ? -1 : n;
	else
		n = gzputs(t->z, u) < 0 || gzputc(t->z, '\n') < 0 ? -1 : n;
	free(u);
	return n;
}

/* next line without its \r\n */
static u16 *treadln(tfile *t)
{
	size_t n = 0;
	int c;
	if (!t)
		return NULL;
	while ((c = tgetc(t)) != EOF && c != '\n') {
		if (n + 1 >= t->linecap) {
			t->linecap = t->linecap ? t->linecap * 2 : 256;
			t->line = realloc(t->line, t->linecap);
		}
		t->line[n++] = c;
	}
	if (n && t->line[n - 1] == '\r')
		n--;
	return from_utf8(t->line ? t->line : "", n, &t->out, &t->outcap);
}

void *textrewrite(const u16 *name, int maxline) { return topen(name, "wb", 0); }
void *textreset(const u16 *name, int maxline) { return topen(name, "rb", 0); }
void textclose(void *h) { tclose(h); }
int texteof(void *h) { return teof(h); }
int textwriteln(void *h, const u16 *s) { return twriteln(h, s); }
u16 *textreadln(void *h) { return treadln(h); }

void *zfxrewrite(const u16 *name) { return topen(name, "wb", 1); }
void *zfxreset(const u16 *name) { return topen(name, "rb", 1); }
void zfxclose(void *h) { tclose(h); }
int zfxeof(void *h) { return teof(h); }
int zfxwriteln(void *h, const u16 *s) { return twriteln(h, s); }
u16 *zfxgets(void *h) { return treadln(h); }
