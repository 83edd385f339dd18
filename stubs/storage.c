/* Stand-in for the List & Label 14 engine (cull14/culs14/cmll14), not the engine itself.
 * Storage (culs14, LlStgsys*): reads the text files that the print writes (format in
 * ll14stub.h), preview files above all. A storage is held in memory; changes (page option
 * strings, appended or deleted jobs and pages) are written back on close unless it was opened
 * read-only. Pages are drawn as text through libgdiplus; there are no metafiles. */
#include "ll14stub.h"

#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

enum { STG_API_VERSION = 1, STACKEDCOPIES = 2, TRYPRINTERCOPIES = 4 };

typedef struct {
	char *text;	/* the page's lines, each ending in LF */
	int number;	/* from "--- Page <n> ---" */
	int job;	/* index into jobs */
	ll_list opt;	/* page option strings set: key = option */
} page;

typedef struct {
	char *head;	/* header lines, each ending in LF */
	int aborted;
} job;

typedef struct {
	char *file;
	int readonly, onejob, dirty, deleted, cur, lasterr, version;
	job *jobs;
	page *pages;
	int njobs, npages;
} stg;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static stg **stgs;	/* stgs[h - 1] */
static int nstgs;

static stg *get(int32_t h)
{
	stg *s = NULL;
	pthread_mutex_lock(&lock);
	if (h >= 1 && h <= nstgs)
		s = stgs[h - 1];
	pthread_mutex_unlock(&lock);
	return s;
}

static int32_t add(stg *s)
{
	int h = 0;
	pthread_mutex_lock(&lock);
	while (h < nstgs && stgs[h])
		h++;
	if (h == nstgs) {
		stg **v = realloc(stgs, (nstgs + 1) * sizeof *v);
		if (v) {
			stgs = v;
			stgs[nstgs++] = NULL;
		}
	}
	if (h < nstgs)
		stgs[h] = s;
	pthread_mutex_unlock(&lock);
	return h < nstgs ? h + 1 : LL_ERR_NO_MEMORY;
}

static int fail(stg *s, int err)
{
	s->lasterr = err;
	return err;
}

static char *copy(const char *a, size_t n)
{
	char *s = malloc(n + 1);
	if (s) {
		memcpy(s, a, n);
		s[n] = 0;
	}
	return s;
}

/* appends n bytes of a to the malloc'd string *s */
static int append(char **s, const char *a, size_t n)
{
	size_t l = *s ? strlen(*s) : 0;
	char *t = realloc(*s, l + n + 1);
	if (!t)
		return LL_ERR_NO_MEMORY;
	memcpy(t + l, a, n);
	t[l + n] = 0;
	*s = t;
	return 0;
}

static void free_page(page *p)
{
	free(p->text);
	ll_list_clear(&p->opt);
}

static void free_stg(stg *s)
{
	for (int i = 0; i < s->npages; i++)
		free_page(&s->pages[i]);
	for (int i = 0; i < s->njobs; i++)
		free(s->jobs[i].head);
	free(s->pages);
	free(s->jobs);
	free(s->file);
	free(s);
}

static char *unescape(const char *a, size_t n, int tabs)
{
	char *d = malloc(n * (tabs ? 4 : 1) + 1), *q = d;
	for (size_t i = 0; d && i < n; i++) {
		char c = a[i];
		if (c == '\\' && i + 1 < n) {
			c = a[++i];
			c = c == 't' ? '\t' : c == 'r' ? '\r' : c == 'n' ? '\n' : c;
		}
		if (c == '\t' && tabs)
			q += sprintf(q, "    ");
		else
			*q++ = c;
	}
	if (d)
		*q = 0;
	return d;
}

/* the malloc'd value of header line key of the job, NULL when there is none */
static char *hval(const job *jb, const char *key)
{
	size_t k = strlen(key);
	for (const char *l = jb->head; l && *l; l = strchr(l, '\n') + 1) {
		const char *e = strchr(l, '\n');
		if (!strncmp(l, key, k) && l[k] == ':' && l[k + 1] == ' ')
			return unescape(l + k + 2, e - l - k - 2, 0);
	}
	return NULL;
}

static int hnum(const job *jb, const char *key, int def)
{
	char *v = hval(jb, key);
	int n = v && *v ? atoi(v) : def;
	free(v);
	return n;
}

static page *new_page(stg *s)
{
	page *v = realloc(s->pages, (s->npages + 1) * sizeof *v);
	if (!v)
		return NULL;
	s->pages = v;
	memset(&v[s->npages], 0, sizeof *v);
	return &v[s->npages++];
}

static job *new_job(stg *s)
{
	job *v = realloc(s->jobs, (s->njobs + 1) * sizeof *v);
	if (!v)
		return NULL;
	s->jobs = v;
	memset(&v[s->njobs], 0, sizeof *v);
	return &v[s->njobs++];
}

static int parse(stg *s, const char *text)
{
	size_t lm = strlen(LL_PRN_MAGIC) - 1;	/* the magic without its version digit */
	page *pg = NULL;
	int ended = 0;
	if (strncmp(text, LL_PRN_MAGIC, lm))
		return LL_ERR_STG_NOSTORAGE;
	s->version = atoi(text + lm);
	for (const char *l = text, *e; *l; l = *e ? e + 1 : e) {
		size_t n = (e = strchr(l, '\n')) ? (size_t)(e - l) : strlen(l);
		char *t;
		e = l + n;
		if (n && l[n - 1] == '\r')
			n--;
		if (!strncmp(l, LL_PRN_MAGIC, lm)) {
			if (!new_job(s))
				return LL_ERR_NO_MEMORY;
			pg = NULL;
			ended = 0;
		} else if (ended) {
			continue;
		} else if (n > 13 && !strncmp(l, "--- Page ", 9) && !strncmp(l + n - 4, " ---", 4)) {
			if (!(pg = new_page(s)))
				return LL_ERR_NO_MEMORY;
			pg->number = atoi(l + 9);
			pg->job = s->njobs - 1;
		} else if (!strncmp(l, "--- End of job", 14) || !strncmp(l, "--- Aborted", 11)) {
			s->jobs[s->njobs - 1].aborted = l[4] == 'A';
			ended = 1;
		} else if (pg && l[0] == '@' && (t = memchr(l, ':', n))) {
			uint16_t *v;
			ll_item *it = ll_key(&pg->opt, atoi(l + 1), 1);
			const char *v0 = t + 1 < l + n && t[1] == ' ' ? t + 2 : t + 1;
			char *u = unescape(v0, l + n - v0, 0);
			if (!it || !u || !(v = ll_from_utf8(u)))
				return free(u), LL_ERR_NO_MEMORY;
			free(u);
			free(it->str);
			it->str = v;
		} else if (append(pg ? &pg->text : &s->jobs[s->njobs - 1].head, l, n)
			   || append(pg ? &pg->text : &s->jobs[s->njobs - 1].head, "\n", 1)) {
			return LL_ERR_NO_MEMORY;
		}
	}
	return 0;
}

static char *read_file(const char *path)
{
	FILE *f = fopen(path, "rb");
	char *s = NULL, *t;
	size_t n = 0, cap = 0, got = 1;
	while (f && got) {
		if (n + 1 >= cap) {
			if (!(t = realloc(s, cap = cap * 2 + 4096)))
				break;
			s = t;
		}
		n += got = fread(s + n, 1, cap - n - 1, f);
	}
	if (f)
		fclose(f);
	if (got) {
		free(s);
		return NULL;
	}
	s[n] = 0;
	return s;
}

static void write_pages(FILE *f, stg *s, int jb)
{
	for (int i = 0; i < s->npages; i++) {
		page *pg = &s->pages[i];
		if (pg->job != jb)
			continue;
		fprintf(f, "--- Page %d ---\n", pg->number);
		for (int k = 0; k < pg->opt.n; k++) {
			char *u = ll_to_utf8(pg->opt.v[k].str);
			fprintf(f, "@%d: ", (int)pg->opt.v[k].key);
			for (char *c = u; c && *c; c++)
				fputs(*c == '\\' ? "\\\\" : *c == '\t' ? "\\t" : *c == '\r' ? "\\r"
				    : *c == '\n' ? "\\n" : (char[]){ *c, 0 }, f);
			fputc('\n', f);
			free(u);
		}
		fputs(pg->text ? pg->text : "", f);
	}
}

static int save(stg *s)
{
	FILE *f;
	if (!s->njobs)
		return unlink(s->file) ? LL_ERR_STG_WRITE : 0;
	if (!(f = fopen(s->file, "w")))
		return LL_ERR_STG_WRITE;
	for (int i = 0; i < s->njobs; i++) {
		int n = 0;
		for (int k = 0; k < s->npages; k++)
			n += s->pages[k].job == i;
		fprintf(f, "%s\n%s", LL_PRN_MAGIC, s->jobs[i].head ? s->jobs[i].head : "");
		write_pages(f, s, i);
		fprintf(f, "--- %s (%d pages) ---\n", s->jobs[i].aborted ? "Aborted" : "End of job", n);
	}
	return fclose(f) ? LL_ERR_STG_WRITE : 0;
}

/* ---- pages of the current job (of all jobs with one-job translation) ---- */

static int in_view(stg *s, const page *pg)
{
	return s->onejob || pg->job == s->cur - 1;
}

static int page_count(stg *s)
{
	int n = 0;
	for (int i = 0; i < s->npages; i++)
		n += in_view(s, &s->pages[i]);
	return n;
}

static page *page_at(stg *s, int index)	/* 1-based */
{
	for (int i = 0; i < s->npages; i++)
		if (in_view(s, &s->pages[i]) && --index == 0)
			return &s->pages[i];
	return NULL;
}

static job *cur_job(stg *s)
{
	return s->njobs ? &s->jobs[s->cur > 0 && s->cur <= s->njobs ? s->cur - 1 : 0] : NULL;
}

/* ---- open, create, close ---- */

int32_t LlStgsysStorageOpenW(const uint16_t *lpszFilename, const uint16_t *pszTempPath,
	int32_t bReadOnly, int32_t bOneJobTranslation)
{
	stg *s = calloc(1, sizeof *s);
	char *text = NULL;
	int32_t r = LL_ERR_NO_MEMORY;
	if (s && (s->file = ll_to_utf8(lpszFilename))) {
		text = read_file(s->file);
		r = !text ? LL_ERR_STG_NOSTORAGE : parse(s, text);
	}
	free(text);
	if (!r) {
		s->readonly = bReadOnly;
		s->onejob = bOneJobTranslation;
		s->cur = 1;
		r = add(s);
	}
	if (r < 0 && s)
		free_stg(s);
	return r;
}

/* a new storage with one job and no pages, written when it is closed */
int32_t LlStgsysStorageCreateW(const uint16_t *lpszFilename, const uint16_t *pszTempPath,
	intptr_t hRefDC, int32_t prcArea, int32_t bPhysicalPage)
{
	stg *s = calloc(1, sizeof *s);
	job *jb;
	char head[256];
	int32_t r = LL_ERR_NO_MEMORY;
	time_t now = time(NULL);
	size_t n = snprintf(head, sizeof head, "Printer: %s\nCopies: 1\nUnits: 1\nPageWidth: %d\n"
		"PageHeight: %d\nCreated: ", LL_PRN_PRINTER, LL_PRN_PAGE_W, LL_PRN_PAGE_H);
	n += strftime(head + n, sizeof head - n, "%Y-%m-%d %H:%M:%S\n", localtime(&now));
	if (s && (s->file = ll_to_utf8(lpszFilename)) && (jb = new_job(s))
	    && (jb->head = copy(head, n))) {
		s->cur = 1;
		s->dirty = 1;
		r = save(s);
		if (!r)
			r = add(s);
	}
	if (r < 0 && s)
		free_stg(s);
	return r;
}

void LlStgsysStorageClose(int32_t hStg)
{
	stg *s = get(hStg);
	if (!s)
		return;
	pthread_mutex_lock(&lock);
	stgs[hStg - 1] = NULL;
	pthread_mutex_unlock(&lock);
	if (s->dirty && !s->readonly && !s->deleted)
		save(s);
	free_stg(s);
}

int32_t LlStgsysGetAPIVersion(int32_t hStg)
{
	return get(hStg) ? STG_API_VERSION : LL_ERR_STG_BADHANDLE;
}

int32_t LlStgsysGetFileVersion(int32_t hStg)
{
	stg *s = get(hStg);
	return s ? s->version : LL_ERR_STG_BADHANDLE;
}

int32_t LlStgsysGetLastError(int32_t hStg)
{
	stg *s = get(hStg);
	return s ? s->lasterr : LL_ERR_STG_BADHANDLE;
}

/* the storage's file, for any job and file index */
int32_t LlStgsysGetFilenameW(int32_t hStg, int32_t nJob, int32_t nFile, uint16_t *pszBuffer,
	int32_t nBufSize)
{
	stg *s = get(hStg);
	if (!s)
		return LL_ERR_STG_BADHANDLE;
	if (nJob > s->njobs)
		return fail(s, LL_ERR_STG_BADJOB);
	return ll_strout8(pszBuffer, nBufSize, s->file);
}

/* ---- jobs ---- */

int32_t LlStgsysGetJobCount(int32_t hStg)
{
	stg *s = get(hStg);
	return s ? (s->onejob ? s->njobs > 0 : s->njobs) : LL_ERR_STG_BADHANDLE;
}

int32_t LlStgsysSetJob(int32_t hStg, int32_t nJob)
{
	stg *s = get(hStg);
	if (!s)
		return LL_ERR_STG_BADHANDLE;
	if (nJob < 1 || nJob > LlStgsysGetJobCount(hStg))
		return fail(s, LL_ERR_STG_BADJOB);
	s->cur = nJob;
	return 0;
}

/* the other storage's jobs become new jobs of this one */
int32_t LlStgsysAppend(int32_t hStg, int32_t hStgToAppend)
{
	stg *s = get(hStg), *o = get(hStgToAppend);
	int nj, np, base;
	if (!s || !o)
		return s ? fail(s, LL_ERR_STG_BADHANDLE) : LL_ERR_STG_BADHANDLE;
	nj = o->njobs;
	np = o->npages;
	base = s->njobs;
	for (int i = 0; i < nj; i++) {
		job *jb = new_job(s);
		if (!jb || (o->jobs[i].head && !(jb->head = copy(o->jobs[i].head,
		    strlen(o->jobs[i].head)))))
			return fail(s, LL_ERR_NO_MEMORY);
		jb->aborted = o->jobs[i].aborted;
	}
	for (int i = 0; i < np; i++) {
		page *pg = new_page(s), *from = &o->pages[i];	/* after new_page: o may be s */
		if (!pg)
			return fail(s, LL_ERR_NO_MEMORY);
		pg->number = from->number;
		pg->job = base + from->job;
		if (from->text && !(pg->text = copy(from->text, strlen(from->text))))
			return fail(s, LL_ERR_NO_MEMORY);
		for (int k = 0; k < from->opt.n; k++)
			if (ll_setstr(ll_key(&pg->opt, from->opt.v[k].key, 1), from->opt.v[k].str))
				return fail(s, LL_ERR_NO_MEMORY);
	}
	s->dirty = 1;
	return 0;
}

/* with one-job translation job 1 is all of them */
int32_t LlStgsysDeleteJob(int32_t hStg, int32_t nJobIndex)
{
	stg *s = get(hStg);
	int k = 0;
	if (!s)
		return LL_ERR_STG_BADHANDLE;
	if (nJobIndex < 1 || nJobIndex > LlStgsysGetJobCount(hStg))
		return fail(s, LL_ERR_STG_BADJOB);
	for (int i = 0; i < s->npages; i++) {
		page *pg = &s->pages[i];
		if (s->onejob || pg->job == nJobIndex - 1) {
			free_page(pg);
			continue;
		}
		pg->job -= pg->job > nJobIndex - 1;
		s->pages[k++] = *pg;
	}
	s->npages = k;
	for (int i = s->onejob ? 0 : nJobIndex - 1; i < (s->onejob ? s->njobs : nJobIndex); i++)
		free(s->jobs[i].head);
	if (s->onejob) {
		s->njobs = 0;
	} else {
		memmove(&s->jobs[nJobIndex - 1], &s->jobs[nJobIndex],
			(s->njobs - nJobIndex) * sizeof *s->jobs);
		s->njobs--;
	}
	if (s->cur > s->njobs)
		s->cur = s->njobs ? s->njobs : 1;
	s->dirty = 1;
	return 0;
}

/* ---- pages ---- */

int32_t LlStgsysGetPageCount(int32_t hStg)
{
	stg *s = get(hStg);
	return s ? page_count(s) : LL_ERR_STG_BADHANDLE;
}

int32_t LlStgsysDeletePage(int32_t hStg, int32_t nPageIndex)
{
	stg *s = get(hStg);
	page *pg = s ? page_at(s, nPageIndex) : NULL;
	if (!pg)
		return s ? fail(s, LL_ERR_PARAMETER) : LL_ERR_STG_BADHANDLE;
	free_page(pg);
	memmove(pg, pg + 1, (s->pages + --s->npages - pg) * sizeof *pg);
	s->dirty = 1;
	return 0;
}

/* option values of a page (pg) or of the job (pg NULL: page options then read page 1) */
static int32_t value(stg *s, page *pg, int32_t opt)
{
	job *jb = pg ? &s->jobs[pg->job] : cur_job(s);
	int w, h;
	if (!jb)
		return fail(s, LL_ERR_STG_BADJOB);
	w = hnum(jb, "PageWidth", LL_PRN_PAGE_W);
	h = hnum(jb, "PageHeight", LL_PRN_PAGE_H);
	switch (opt) {
	case 0: return pg ? pg->number : 0;		/* LL_STGSYS_OPTION_PAGENUMBER */
	case 1: return hnum(jb, "Copies", 1);		/* _COPIES */
	case 2: return w > h ? 2 : 1;			/* _PRN_ORIENTATION: DMORIENT_ */
	case 3: return 1;				/* _PHYSPAGE */
	case 4: case 5: return 0;			/* _PRN_PIXELSOFFSET_X, _Y */
	case 6: case 8: return w;			/* _PRN_PIXELS_X, _PIXELSPHYSICAL_X */
	case 7: case 9: return h;			/* _PRN_PIXELS_Y, _PIXELSPHYSICAL_Y */
	case 10: case 11: return 100;			/* _PRN_PIXELSPERINCH_X, _Y */
	case 12: return 0;				/* _PRN_INDEX */
	case 13: return 9;				/* _PRN_PAPERTYPE: DMPAPER_A4 */
	case 14: return w * 254 / 100;			/* _PRN_PAPERSIZE_X in 1/10 mm */
	case 15: return h * 254 / 100;			/* _PRN_PAPERSIZE_Y */
	case 16: return 0;				/* _PRN_FORCE_PAPERSIZE */
	case 200: return 0;				/* _HAS16BITPAGES */
	case 201: return hnum(jb, "BoxType", -1);	/* _BOXTYPE */
	case 203: return hnum(jb, "Units", 1);		/* _UNITS: LL_UNITS_INCH_DIV_100 */
	case 204: return 1;				/* _PRINTERCOUNT */
	case 205: return 1;				/* _ISSTORAGE */
	case 206: return 100;				/* _EMFRESOLUTION */
	}
	return fail(s, LL_ERR_PARAMETER);
}

int32_t LlStgsysGetJobOptionValue(int32_t hStg, int32_t nOption)
{
	stg *s = get(hStg);
	return s ? value(s, nOption < 100 ? page_at(s, 1) : NULL, nOption) : LL_ERR_STG_BADHANDLE;
}

int32_t LlStgsysGetPageOptionValue(int32_t hStg, int32_t nPageIndex, int32_t nOption)
{
	stg *s = get(hStg);
	page *pg = s ? page_at(s, nPageIndex) : NULL;
	if (!pg)
		return s ? fail(s, LL_ERR_PARAMETER) : LL_ERR_STG_BADHANDLE;
	return value(s, pg, nOption);
}

static const char *const strkeys[] = { "Project", "JobName", "Printer", "Printer", "Port", "User",
	"Created", "CreationApp", "CreationDll", "CreationUser" };	/* options 100 to 109 */

int32_t LlStgsysGetPageOptionStringW(int32_t hStg, int32_t nPageIndex, int32_t nOption,
	uint16_t *pszBuffer, int32_t nBufSize)
{
	stg *s = get(hStg);
	page *pg = s ? page_at(s, nPageIndex) : NULL;
	ll_item *it = pg ? ll_key(&pg->opt, nOption, 0) : NULL;
	char *v;
	int r;
	if (!pg || nOption < 100 || nOption > 109)
		return s ? fail(s, LL_ERR_PARAMETER) : LL_ERR_STG_BADHANDLE;
	if (it)
		return ll_strout(pszBuffer, nBufSize, it->str);
	v = hval(&s->jobs[pg->job], strkeys[nOption - 100]);
	r = ll_strout8(pszBuffer, nBufSize, v ? v : "");
	free(v);
	return r;
}

int32_t LlStgsysSetPageOptionStringW(int32_t hStg, int32_t nPageIndex, int32_t nOption,
	const uint16_t *pszBuffer)
{
	stg *s = get(hStg);
	page *pg = s ? page_at(s, nPageIndex) : NULL;
	if (!pg || nOption < 100 || nOption > 109)
		return s ? fail(s, LL_ERR_PARAMETER) : LL_ERR_STG_BADHANDLE;
	if (ll_setstr(ll_key(&pg->opt, nOption, 1), pszBuffer))
		return fail(s, LL_ERR_NO_MEMORY);
	s->dirty = 1;
	return 0;
}

/* ---- metafiles: none ---- */

int32_t LlStgsysGetPageMetafile(int32_t hStg, int32_t nPageIndex)
{
	stg *s = get(hStg);
	if (s)
		fail(s, LL_ERR_STG_CANNOTGETMETAFILE);
	return 0;
}

int32_t LlStgsysGetPageMetafile16(int32_t hStg, int32_t nPageIndex)
{
	return LlStgsysGetPageMetafile(hStg, nPageIndex);
}

int32_t LlStgsysDestroyMetafile(int32_t hMF) { return 0; }

/* ---- drawing, converting, printing, deleting ---- */

/* draws the n lines (NULL: none) in black, in a monospace font of the size (a GDI+ unit: 0
 * world, 3 point), line i in the box (left, top, width, height) moved down i times its height,
 * on hDC, a libgdiplus graphics (what Graphics.GetHdc gives under Mono); -1 where GDI+ cannot
 * draw */
int ll_draw_lines(intptr_t hDC, const uint16_t *const *lines, int n, const float box[4],
	float size, int unit)
{
	static const uint16_t mono[] = { 'D', 'e', 'j', 'a', 'V', 'u', ' ', 'S', 'a', 'n', 's', ' ',
		'M', 'o', 'n', 'o', 0 };
	LL_GDIP(int, GdipCreateFontFamilyFromName, (const uint16_t *, void *, void **));
	LL_GDIP(int, GdipGetGenericFontFamilyMonospace, (void **));
	LL_GDIP(int, GdipDeleteFontFamily, (void *));
	LL_GDIP(int, GdipCreateFont, (void *, float, int, int, void **));
	LL_GDIP(int, GdipDeleteFont, (void *));
	LL_GDIP(int, GdipCreateSolidFill, (uint32_t, void **));
	LL_GDIP(int, GdipDeleteBrush, (void *));
	LL_GDIP(int, GdipDrawString, (void *, const uint16_t *, int, void *, const float *, void *,
		void *));
	void *family = NULL, *font = NULL, *brush = NULL;
	int own = 1, r = -1;
	if (!GdipCreateFontFamilyFromName || !GdipCreateFont || !GdipCreateSolidFill
	    || !GdipDrawString || !GdipDeleteFont || !GdipDeleteBrush || !GdipDeleteFontFamily)
		return -1;
	if (GdipCreateFontFamilyFromName(mono, NULL, &family)) {
		own = 0;	/* a generic family belongs to libgdiplus */
		if (!GdipGetGenericFontFamilyMonospace || GdipGetGenericFontFamilyMonospace(&family))
			family = NULL;
	}
	if (family && !GdipCreateFont(family, size, 0, unit, &font)
	    && !GdipCreateSolidFill(0xFF000000, &brush))
		for (int i = r = 0; i < n; i++) {
			float at[4] = { box[0], box[1] + box[3] * i, box[2], box[3] };
			if (lines[i])
				GdipDrawString((void *)hDC, lines[i], -1, font, at, NULL, brush);
		}
	if (brush)
		GdipDeleteBrush(brush);
	if (font)
		GdipDeleteFont(font);
	if (family && own)
		GdipDeleteFontFamily(family);
	return r;
}

/* draws the page's lines as text within the rectangle at pRC (default: the whole page) on hDC */
int32_t LlStgsysDrawPage(int32_t hStg, intptr_t hDC, int32_t hPrnDC, int32_t bAskPrinter,
	const void *pRC, int32_t nPageIndex, int32_t bFit, int32_t pReserved)
{
	stg *s = get(hStg);
	page *pg = s ? page_at(s, nPageIndex) : NULL;
	int32_t rc[4] = { 0, 0, LL_PRN_PAGE_W, LL_PRN_PAGE_H };
	int lines = 1, n = 0, r = 0;
	const char *l;
	uint16_t **text;
	float lh, box[4];
	if (!pg || !hDC)
		return s ? fail(s, LL_ERR_PARAMETER) : LL_ERR_STG_BADHANDLE;
	if (pRC)
		memcpy(rc, pRC, sizeof rc);
	for (const char *c = pg->text; c && *c; c++)
		lines += *c == '\n';
	lh = (float)(rc[3] - rc[1]) / (lines > 50 ? lines : 50);
	if (!(text = calloc(lines, sizeof *text)))
		return fail(s, LL_ERR_NO_MEMORY);
	for (l = pg->text ? pg->text : ""; *l; n++) {
		const char *e = strchr(l, '\n');
		char *u = unescape(l, e ? (size_t)(e - l) : strlen(l), 1);
		text[n] = u ? ll_from_utf8(u) : NULL;
		free(u);
		l = e ? e + 1 : l + strlen(l);
	}
	box[0] = (float)rc[0];
	box[1] = (float)rc[1];
	box[2] = (float)(rc[2] - rc[0]);
	box[3] = lh;
	if (ll_draw_lines(hDC, (const uint16_t *const *)text, n, box, lh * 0.7f, 0))
		r = fail(s, LL_ERR_STG_CANNOTGETMETAFILE);
	while (n)
		free(text[--n]);
	free(text);
	return r;
}

/* the pages as text: a line "--- Page <n> ---", then the page's lines; any format */
int32_t LlStgsysConvertW(int32_t hStg, const uint16_t *pszDestFilename, const uint16_t *pszFormat)
{
	stg *s = get(hStg);
	char *file = s && ll_u16len(pszDestFilename) ? ll_to_utf8(pszDestFilename) : NULL;
	FILE *f = file ? fopen(file, "w") : NULL;
	free(file);
	if (!f)
		return s ? fail(s, ll_u16len(pszDestFilename) ? LL_ERR_STG_WRITE : LL_ERR_PARAMETER)
		     : LL_ERR_STG_BADHANDLE;
	for (int i = 0; i < s->npages; i++)
		if (in_view(s, &s->pages[i]))
			fprintf(f, "--- Page %d ---\n%s", s->pages[i].number,
				s->pages[i].text ? s->pages[i].text : "");
	return fclose(f) ? fail(s, LL_ERR_STG_WRITE) : 0;
}

/* to the printer's stand-in file, as a job of its own: pages start to end (1-based, < 1 or
 * past the end: the last) in copies, stacked or collated, or once with the copies noted */
int32_t LlStgsysPrintW(int32_t hStg, const uint16_t *pszPrinterName1,
	const uint16_t *pszPrinterName2, int32_t nStartPageIndex, int32_t nEndPageIndex,
	int32_t nCopies, int32_t nFlags, const uint16_t *pszMessage, intptr_t hWndParent)
{
	static const char *const replaced[] = { "Destination", "File", "Printer", "Port", "Copies" };
	stg *s = get(hStg);
	job *jb = s ? cur_job(s) : NULL;
	int n = s ? page_count(s) : 0, copies = nCopies > 1 ? nCopies : 1, each, sets;
	char *proj, *base, *slash, *dot, *file, *prn = NULL;
	FILE *f;
	if (!s)
		return LL_ERR_STG_BADHANDLE;
	if (nStartPageIndex < 1)
		nStartPageIndex = 1;
	if (nEndPageIndex < 1 || nEndPageIndex > n)
		nEndPageIndex = n;
	if (!jb || nStartPageIndex > nEndPageIndex)
		return fail(s, LL_ERR_NOVALIDPAGES);
	proj = hval(jb, "Project");
	base = proj ? proj : copy("storage", 7);
	if (base && (slash = strrchr(base, '/')))
		memmove(base, slash + 1, strlen(slash));
	if (base && (dot = strrchr(base, '.')) && dot != base)
		*dot = 0;
	file = base ? ll_printer_file(base) : NULL;
	free(base);
	if (!file)
		return fail(s, LL_ERR_NO_MEMORY);
	if (!(f = fopen(file, "w"))) {
		free(file);
		return fail(s, LL_ERR_STG_WRITE);
	}
	if (ll_u16len(pszPrinterName1))
		prn = ll_to_utf8(pszPrinterName1);
	fprintf(f, "%s\n", LL_PRN_MAGIC);
	for (const char *l = jb->head; l && *l; l = strchr(l, '\n') + 1) {
		int skip = 0;
		for (size_t k = 0; k < sizeof replaced / sizeof *replaced; k++)
			skip |= !strncmp(l, replaced[k], strlen(replaced[k]))
			     && l[strlen(replaced[k])] == ':';
		if (!skip)
			fwrite(l, 1, strchr(l, '\n') + 1 - l, f);
	}
	each = nFlags & STACKEDCOPIES ? copies : 1;
	sets = nFlags & TRYPRINTERCOPIES ? 1 : copies / each;
	fprintf(f, "Destination: Printer\nFile: %s\nPrinter: %s\nPort: %s\nCopies: %d\n", file,
		prn ? prn : LL_PRN_PRINTER, file, nFlags & TRYPRINTERCOPIES ? copies : 1);
	for (int set = 0; set < sets; set++)
		for (int i = nStartPageIndex; i <= nEndPageIndex; i++)
			for (int c = 0; c < each; c++)
				fprintf(f, "--- Page %d ---\n%s", page_at(s, i)->number,
					page_at(s, i)->text ? page_at(s, i)->text : "");
	fprintf(f, "--- End of job (%d pages) ---\n", sets * each * (nEndPageIndex
		- nStartPageIndex + 1));
	free(prn);
	free(file);
	return fclose(f) ? fail(s, LL_ERR_STG_WRITE) : 0;
}

int32_t LlStgsysStoragePrintW(const uint16_t *lpszFilename, const uint16_t *pszTempPath,
	const uint16_t *pszPrinterName1, const uint16_t *pszPrinterName2, int32_t nStartPageIndex,
	int32_t nEndPageIndex, int32_t nCopies, int32_t nFlags, const uint16_t *pszMessage,
	intptr_t hWndParent)
{
	int32_t h = LlStgsysStorageOpenW(lpszFilename, pszTempPath, 1, 1), r;
	if (h < 0)
		return h;
	r = LlStgsysPrintW(h, pszPrinterName1, pszPrinterName2, nStartPageIndex, nEndPageIndex,
		nCopies, nFlags, pszMessage, hWndParent);
	LlStgsysStorageClose(h);
	return r;
}

/* deletes the file; the storage stays open and is not written back */
int32_t LlStgsysDeleteFiles(int32_t hStg)
{
	stg *s = get(hStg);
	if (!s)
		return LL_ERR_STG_BADHANDLE;
	s->deleted = 1;
	return unlink(s->file) ? fail(s, LL_ERR_STG_ACCESSDENIED) : 0;
}
