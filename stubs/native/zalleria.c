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
 *
 * LME envelope (also the upgrade pack, an envelope of files), the format this library and the
 * server stand-in share. A file is the line "LME 1\n" followed by fields up to the end of the
 * file; a field is an ASCII tag, a space, the decimal byte length n of its value and "\n", then
 * the n bytes of the value, then "\n". Text values are UTF-8. Tags:
 *   CREATE, TTL   creation and time-to-live dates, 14 digits yyyyMMddHHmmss
 *   FROM, TO      sender and recipient logins (TO routes the envelope on the server)
 *   SUBJECT       subject
 *   KEY, VALUE    one slot: a KEY field and its VALUE field; slots keep their order and a key
 *                 may repeat
 *   NAME, MIME, DATA  one object: bare file name, mime type, the file's bytes
 * The writer puts the header fields first, then the slots, then the objects, each in the order
 * they were set. Slots and objects are numbered from 1 when read. Handles are small ints from a
 * handle table.
 *
 * passwdcrypt/passwdcmp: crypt(3) of libcrypt, SHA-512 ($6$) with a random salt; compare by
 * crypting the plain password again with the stored hash as setting.
 *
 * Ras: a device stand-in; the machine is always on its network, listed as "Internet".
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <stdint.h>
#include <zlib.h>
#include <crypt.h>
#include <spawn.h>
#include <sys/stat.h>
#include <errno.h>

extern char **environ;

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

/* ---- LME envelopes ---- */

enum { H_CREATE, H_TTL, H_FROM, H_TO, H_SUBJECT, H_COUNT };
static const char *htags[H_COUNT] = { "CREATE", "TTL", "FROM", "TO", "SUBJECT" };

typedef struct {
	char *name, *mime;
	unsigned char *data;
	size_t size;
} lobj;

typedef struct {
	FILE *w;		/* open while writing; the file is written out on close */
	char *hdr[H_COUNT];
	int nslot, nobj;
	char **keys, **vals;
	lobj *objs;
	u16 *out;
	size_t outcap;
} lme;

static lme **ltab;
static int lcount;

static lme *lget(const int *h)
{
	if (!h || *h < 1 || *h > lcount)
		return NULL;
	return ltab[*h - 1];
}

static int lnew(int *h, lme *l)
{
	int i;
	for (i = 0; i < lcount && ltab[i]; i++)
		;
	if (i == lcount) {
		ltab = realloc(ltab, ++lcount * sizeof(lme *));
	}
	ltab[i] = l;
	*h = i + 1;
	return 1;
}

static void lfree(lme *l)
{
	int i;
	for (i = 0; i < H_COUNT; i++)
		free(l->hdr[i]);
	for (i = 0; i < l->nslot; i++) {
		free(l->keys[i]);
		free(l->vals[i]);
	}
	for (i = 0; i < l->nobj; i++) {
		free(l->objs[i].name);
		free(l->objs[i].mime);
		free(l->objs[i].data);
	}
	free(l->keys);
	free(l->vals);
	free(l->objs);
	free(l->out);
	free(l);
}

static char *memdup0(const unsigned char *p, size_t n)
{
	char *r = malloc(n + 1);
	memcpy(r, p, n);
	r[n] = 0;
	return r;
}

static void ladd_slot(lme *l, char *k, char *v)
{
	l->keys = realloc(l->keys, (l->nslot + 1) * sizeof(char *));
	l->vals = realloc(l->vals, (l->nslot + 1) * sizeof(char *));
	l->keys[l->nslot] = k;
	l->vals[l->nslot++] = v;
}

static lobj *ladd_obj(lme *l)
{
	l->objs = realloc(l->objs, (l->nobj + 1) * sizeof(lobj));
	memset(&l->objs[l->nobj], 0, sizeof(lobj));
	return &l->objs[l->nobj++];
}

static unsigned char *readall(const char *path, size_t *size)
{
	FILE *f = fopen(path, "rb");
	unsigned char *b = NULL;
	size_t n = 0, cap = 0, r;
	if (!f)
		return NULL;
	do {
		if (n == cap)
			b = realloc(b, cap = cap ? cap * 2 : 65536);
		r = fread(b + n, 1, cap - n, f);
		n += r;
	} while (r > 0);
	fclose(f);
	*size = n;
	return b;
}

/* parses an envelope file; NULL if it is not one */
static lme *lparse(const u16 *file)
{
	char *path = to_path(file);
	size_t size, pos, n;
	unsigned char *b = readall(path, &size);
	lme *l;
	char tag[16], *k = NULL;
	int state = 0;		/* 0 any, 1 after KEY, 2 after NAME, 3 after MIME */
	free(path);
	if (!b)
		return NULL;
	if (size < 6 || memcmp(b, "LME 1\n", 6)) {
		free(b);
		return NULL;
	}
	l = calloc(1, sizeof(lme));
	for (pos = 6; pos < size;) {
		int t = 0, i;
		unsigned long long len = 0;
		while (pos < size && b[pos] != ' ' && t < 15)
			tag[t++] = b[pos++];
		tag[t] = 0;
		if (pos >= size || b[pos++] != ' ' || pos >= size || b[pos] < '0' || b[pos] > '9')
			goto bad;
		while (pos < size && b[pos] >= '0' && b[pos] <= '9' && len < size)
			len = len * 10 + (b[pos++] - '0');
		if (pos >= size || b[pos++] != '\n' || len > size - pos || size - pos - len < 1 || b[pos + len] != '\n')
			goto bad;
		n = len;
		if (state == 1 && strcmp(tag, "VALUE"))
			goto bad;
		if (state == 2 && strcmp(tag, "MIME"))
			goto bad;
		if (state == 3 && strcmp(tag, "DATA"))
			goto bad;
		for (i = 0; i < H_COUNT && strcmp(tag, htags[i]); i++)
			;
		if (i < H_COUNT && state == 0) {
			free(l->hdr[i]);
			l->hdr[i] = memdup0(b + pos, n);
		} else if (!strcmp(tag, "KEY") && state == 0) {
			k = memdup0(b + pos, n);
			state = 1;
		} else if (!strcmp(tag, "VALUE") && state == 1) {
			ladd_slot(l, k, memdup0(b + pos, n));
			k = NULL;
			state = 0;
		} else if (!strcmp(tag, "NAME") && state == 0) {
			ladd_obj(l)->name = memdup0(b + pos, n);
			state = 2;
		} else if (state == 2) {
			l->objs[l->nobj - 1].mime = memdup0(b + pos, n);
			state = 3;
		} else if (state == 3) {
			l->objs[l->nobj - 1].data = (unsigned char *)memdup0(b + pos, n);
			l->objs[l->nobj - 1].size = n;
			state = 0;
		} else
			goto bad;
		pos += n + 1;
	}
	if (state != 0)
		goto bad;
	free(b);
	return l;
bad:
	free(k);
	lfree(l);
	free(b);
	return NULL;
}

static void lfield(FILE *f, const char *tag, const void *v, size_t n)
{
	fprintf(f, "%s %zu\n", tag, n);
	fwrite(v, 1, n, f);
	fputc('\n', f);
}

static void lwrite(lme *l)
{
	int i;
	fputs("LME 1\n", l->w);
	for (i = 0; i < H_COUNT; i++)
		if (l->hdr[i])
			lfield(l->w, htags[i], l->hdr[i], strlen(l->hdr[i]));
	for (i = 0; i < l->nslot; i++) {
		lfield(l->w, "KEY", l->keys[i], strlen(l->keys[i]));
		lfield(l->w, "VALUE", l->vals[i], strlen(l->vals[i]));
	}
	for (i = 0; i < l->nobj; i++) {
		lfield(l->w, "NAME", l->objs[i].name, strlen(l->objs[i].name));
		lfield(l->w, "MIME", l->objs[i].mime, strlen(l->objs[i].mime));
		lfield(l->w, "DATA", l->objs[i].data, l->objs[i].size);
	}
	fclose(l->w);
	l->w = NULL;
}

static u16 *lret(lme *l, const char *s)
{
	if (!l || !s)
		return NULL;
	return from_utf8(s, strlen(s), &l->out, &l->outcap);
}

static void lset(int *h, int i, const u16 *v)
{
	lme *l = lget(h);
	if (!l)
		return;
	free(l->hdr[i]);
	l->hdr[i] = to_utf8(v);
}

/* outdir + name, creating outdir when it is missing */
static int lextract(lme *l, int n, const u16 *outdir)
{
	char *dir, *path;
	FILE *f;
	size_t dl;
	int ok;
	if (!l || n < 1 || n > l->nobj)
		return 0;
	dir = to_path(outdir);
	dl = strlen(dir);
	if (dl && dir[dl - 1] == '/')
		dir[--dl] = 0;
	if (dl)
		mkdir(dir, 0777);
	path = malloc(dl + strlen(l->objs[n - 1].name) + 2);
	sprintf(path, "%s/%s", dir, l->objs[n - 1].name);
	f = fopen(path, "wb");
	ok = f && fwrite(l->objs[n - 1].data, 1, l->objs[n - 1].size, f) == l->objs[n - 1].size;
	if (f && fclose(f))
		ok = 0;
	free(dir);
	free(path);
	return ok;
}

int lme_islmew(const u16 *file)
{
	lme *l = lparse(file);
	if (!l)
		return 0;
	lfree(l);
	return 1;
}

int lme_rewritew(int *h, const u16 *file)
{
	char *path = to_path(file);
	FILE *f = fopen(path, "wb");
	lme *l;
	free(path);
	if (!f)
		return 0;
	l = calloc(1, sizeof(lme));
	l->w = f;
	return lnew(h, l);
}

int lme_resetw(int *h, const u16 *file)
{
	lme *l = lparse(file);
	if (!l)
		return 0;
	return lnew(h, l);
}

void lme_closew(int *h)
{
	lme *l = lget(h);
	if (!l)
		return;
	if (l->w)
		lwrite(l);
	ltab[*h - 1] = NULL;
	lfree(l);
	*h = 0;
}

void lme_set_create_datew(int *h, const u16 *v) { lset(h, H_CREATE, v); }
void lme_set_ttl_datew(int *h, const u16 *v) { lset(h, H_TTL, v); }
void lme_set_fromw(int *h, const u16 *v) { lset(h, H_FROM, v); }
void lme_set_tow(int *h, const u16 *v) { lset(h, H_TO, v); }
void lme_set_subjectw(int *h, const u16 *v) { lset(h, H_SUBJECT, v); }

void lme_set_slotw(int *h, const u16 *key, const u16 *val)
{
	lme *l = lget(h);
	if (l)
		ladd_slot(l, to_utf8(key), to_utf8(val));
}

/* the file given by its full path, kept under its bare name */
int lme_obj_addw(int *h, const u16 *file, const u16 *mime)
{
	lme *l = lget(h);
	char *path, *base;
	size_t size;
	unsigned char *data;
	lobj *o;
	if (!l)
		return 0;
	path = to_path(file);
	data = readall(path, &size);
	if (!data) {
		free(path);
		return 0;
	}
	base = strrchr(path, '/');
	o = ladd_obj(l);
	o->name = strdup(base ? base + 1 : path);
	o->mime = to_utf8(mime);
	o->data = data;
	o->size = size;
	free(path);
	return 1;
}

u16 *lme_get_create_datew(int *h) { lme *l = lget(h); return l ? lret(l, l->hdr[H_CREATE]) : NULL; }
u16 *lme_get_ttl_datew(int *h) { lme *l = lget(h); return l ? lret(l, l->hdr[H_TTL]) : NULL; }
u16 *lme_get_fromw(int *h) { lme *l = lget(h); return l ? lret(l, l->hdr[H_FROM]) : NULL; }
u16 *lme_get_tow(int *h) { lme *l = lget(h); return l ? lret(l, l->hdr[H_TO]) : NULL; }
u16 *lme_get_subjectw(int *h) { lme *l = lget(h); return l ? lret(l, l->hdr[H_SUBJECT]) : NULL; }

int lme_slot_get_countw(int *h)
{
	lme *l = lget(h);
	return l ? l->nslot : 0;
}

u16 *lme_slot_get_key_bynumw(int *h, int n)
{
	lme *l = lget(h);
	return l && n >= 1 && n <= l->nslot ? lret(l, l->keys[n - 1]) : NULL;
}

u16 *lme_slot_get_value_bynumw(int *h, int n)
{
	lme *l = lget(h);
	return l && n >= 1 && n <= l->nslot ? lret(l, l->vals[n - 1]) : NULL;
}

int lme_obj_countw(int *h)
{
	lme *l = lget(h);
	return l ? l->nobj : 0;
}

u16 *lme_obj_get_filenamew(int *h, int n)
{
	lme *l = lget(h);
	return l && n >= 1 && n <= l->nobj ? lret(l, l->objs[n - 1].name) : NULL;
}

u16 *lme_obj_get_mimetypew(int *h, int n)
{
	lme *l = lget(h);
	return l && n >= 1 && n <= l->nobj ? lret(l, l->objs[n - 1].mime) : NULL;
}

int lme_obj_get_sizew(int *h, int n)
{
	lme *l = lget(h);
	return l && n >= 1 && n <= l->nobj ? (int)l->objs[n - 1].size : 0;
}

int lme_obj_extractw(int *h, int n, const u16 *outdir)
{
	return lextract(lget(h), n, outdir);
}

int lme_obj_extract_allw(int *h, const u16 *outdir)
{
	lme *l = lget(h);
	int i, ok = l != NULL;
	for (i = 1; l && i <= l->nobj; i++)
		ok = lextract(l, i, outdir) && ok;
	return ok;
}

/* ---- Upgrade ---- */

/* unpacks the upgrade pack (an envelope of files) into destdir; nonzero on success */
int pack_extract(const u16 *pack, const u16 *destdir)
{
	int h = 0, ok;
	if (!lme_resetw(&h, pack))
		return 0;
	ok = lme_obj_extract_allw(&h, destdir);
	lme_closew(&h);
	return ok;
}

/* starts the program (a .exe through mono) with the space-separated arguments and returns
 * without waiting; nonzero on success */
uint32_t runappw(const u16 *exe, const u16 *args)
{
	char *path = to_path(exe), *a = to_utf8(args), *argv[64], *tok;
	size_t l = strlen(path);
	int n = 0, ok;
	pid_t pid;
	if (l > 4 && !strcasecmp(path + l - 4, ".exe"))
		argv[n++] = "mono";
	argv[n++] = path;
	for (tok = strtok(a, " "); tok && n < 63; tok = strtok(NULL, " "))
		argv[n++] = tok;
	argv[n] = NULL;
	ok = posix_spawnp(&pid, argv[0], NULL, NULL, argv, environ) == 0;
	free(path);
	free(a);
	return ok;
}

/* ---- Utils ---- */

u16 *passwdcryptw(const u16 *plain)
{
	static u16 *out;
	static size_t outcap;
	static struct crypt_data cd;
	char setting[CRYPT_GENSALT_OUTPUT_SIZE];
	char *p = to_utf8(plain), *r = NULL, *salt = crypt_gensalt_rn("$6$", 0, NULL, 0, setting, sizeof setting);
	if (salt)
		r = crypt_r(p, salt, &cd);
	free(p);
	if (!r || r[0] == '*')
		return NULL;
	return from_utf8(r, strlen(r), &out, &outcap);
}

int passwdcmpw(const u16 *plain, const u16 *stored)
{
	static struct crypt_data cd;
	char *p = to_utf8(plain), *s = to_utf8(stored), *r;
	int ok;
	r = crypt_r(p, s, &cd);
	ok = r && r[0] != '*' && !strcmp(r, s);
	free(p);
	free(s);
	return ok;
}

/* ---- Ras: device stand-in ---- */

u16 *cm_populate_net(void)
{
	static u16 net[] = { 'I', 'n', 't', 'e', 'r', 'n', 'e', 't', 0 };
	return net;
}

uint32_t cm_connect_net(const u16 *dest) { return 0; }
void cm_disconnect_net(void) { }
