/* Stand-in for the List & Label 14 engine (cull14/culs14/cmll14), not the engine itself.
 * Printing and preview: a print writes what it is asked to print as UTF-8 text (format in
 * ll14stub.h) to the export file, the preview file or the printer's stand-in file, and sends
 * the print-time notifications with structures laid out as the managed declarations have them
 * (src/lib/LlStructs.cs, src/lib/listlabel14unicode.cs) and a libgdiplus page surface as the
 * device context. A page holds LINES table lines; a label or card page holds the cells of its
 * project's Layout, one label each. */
#include "ll14stub.h"

#include <dlfcn.h>
#include <pwd.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

#define LINES		10		/* table lines per page */
#define LAST_PAGE	0x7FFFFFFF	/* LastPage default: no page is past it */

enum {	/* print options and option strings (LlPrintSetOption, LlPrintSetOptionString) */
	PRNOPT_COPIES = 0, PRNOPT_STARTPAGE = 1, PRNOPT_COPIES_SUPPORTED = 3, PRNOPT_LASTPAGE = 6,
	PRNOPT_DEST = 13, PRNOPT_PAGEINDEX = 16, PRNOPTSTR_FILENAME = 0, PRNOPTSTR_EXPORT = 2,
	PRNOPTSTR_JOBNAME = 3,
	OPTION_TABLE_COLORING = 2, OPTION_CALLBACKMASK = 6,
	CB_PAGE = 0x40000000, CB_PROJECT = 0x20000000, CB_OBJECT = 0x10000000,
	CB_TABLELINE = 0x04000000, CB_TABLEFIELD = 0x02000000,
	CMND_DRAW_USEROBJ = 0, CMND_TABLELINE = 10, CMND_TABLEFIELD = 11, CMND_OBJECT = 20,
	CMND_PAGE = 21, CMND_PROJECT = 22,
	DRAWING_USEROBJ = 0x20000002, OBJ_TABLE = 6,
	DEST_PRN = 1, DEST_PRV = 2, DEST_FILE = 4, DEST_EXPORT = 8,	/* LL_DESTINATION_ */
	OPTION_USEHOSTPRINTER = 13, OPTION_NOPRINTJOBSUPERVISION = 106,
	CMND_HOSTPRINTER = 40, CMND_DC_CREATE = 52, CMND_DC_DOC = 53, CMND_DC_PAGE = 54,
	INFO_PRINTJOB = 58, NTFY_EXPRERROR = 51,
	PRN_CREATE_DC = 1, PRN_DELETE_DC = 2,				/* LL_PRN_ */
	DMORIENT_PORTRAIT = 1, DMORIENT_LANDSCAPE = 2, DMPAPER_A4 = 9,	/* DEVMODE's */
	JOB_SPOOLING = 0x08, JOB_PRINTING = 0x10, JOB_PRINTED = 0x80,	/* JOB_STATUS_ */
	JOB_DELETED = 0x100
};

/* ---- notification structures, as the managed declarations lay them out ---- */

typedef struct { int32_t left, top, right, bottom; } rect;
typedef struct {	/* LlPage, LlProjectStruct */
	int32_t nSize, bDesignerPreview, bPreDraw;
	intptr_t hRefDC, hPaintDC;
	rect rcPaint;
} ll_page;
typedef struct {	/* LlObject */
	int32_t nSize;
	const uint16_t *pszName;
	int32_t nType, bPreDraw;
	intptr_t hRefDC, hPaintDC;
	rect rcPaint;
} ll_object;
typedef struct {	/* LlDrawUserObj */
	int32_t nSize;
	const uint16_t *pszName, *pszContents, *pszParameters;
	int32_t lPara;
	intptr_t lpPtr, hPara;
	int32_t bIsotropic;
	intptr_t hRefDC, hPaintDC;
	rect rcPaint;
} ll_userobj;
typedef struct {	/* LlTableLine */
	int32_t nSize, nType;
	intptr_t hRefDC, hPaintDC;
	rect rcPaint;
	int32_t nPageLine, nLine, nLineDef, bZebra;
	rect rcSpacing;
} ll_tableline;
typedef struct {	/* LlTableField */
	int32_t nSize, nType;
	intptr_t hRefDC, hPaintDC;
	rect rcPaint;
	int32_t nLineDef, nIndex;
	rect rcSpacing;
} ll_tablefield;

typedef struct {	/* LlPrinter */
	int32_t nSize;
	intptr_t hWnd;
	int32_t nCmd;
	intptr_t hDC;
	int32_t nOrientation, bPhysPage;
	const uint16_t *pszBuffer;
	int32_t nPaperFormat, xPaperSize, yPaperSize;
} ll_printer;
typedef struct {	/* LlPrintJobInfo */
	int32_t nSize, hLlJob;
	const uint16_t *pszDevice;
	int32_t nJobId, nStatus;
} ll_jobinfo;

#if INTPTR_MAX == INT64_MAX	/* the offsets Marshal uses on 64-bit */
_Static_assert(sizeof(ll_page) == 48 && offsetof(ll_page, hRefDC) == 16, "LlPage");
_Static_assert(sizeof(ll_object) == 56 && offsetof(ll_object, hRefDC) == 24, "LlObject");
_Static_assert(sizeof(ll_userobj) == 96 && offsetof(ll_userobj, lpPtr) == 40
	&& offsetof(ll_userobj, hRefDC) == 64 && offsetof(ll_userobj, rcPaint) == 80, "LlDrawUserObj");
_Static_assert(sizeof(ll_tableline) == 72 && offsetof(ll_tableline, nPageLine) == 40,
	"LlTableLine");
_Static_assert(sizeof(ll_tablefield) == 64 && offsetof(ll_tablefield, nLineDef) == 40,
	"LlTableField");
_Static_assert(sizeof(ll_printer) == 64 && offsetof(ll_printer, hDC) == 24
	&& offsetof(ll_printer, pszBuffer) == 40, "LlPrinter");
_Static_assert(sizeof(ll_jobinfo) == 24 && offsetof(ll_jobinfo, nJobId) == 16, "LlPrintJobInfo");
#endif

/* ---- per-job state ---- */

enum { IDLE, PRINTING, ABORTED };

struct ll_prn {
	uint16_t *temppath;	/* LlPreviewSetTempPath; NULL: never set */
	uint16_t *boxtext;
	ll_list off;		/* objects switched by LlPrintEnableObject: name, num = 1 when off */
	int alloff;		/* all objects off, except those named in off */
	int state, type, mode, boxtype, chartrows;
	int err;		/* why it was aborted: 0 (LlPrintAbort) or the error */
	ll_obj *proj;
	char *path, *base;	/* the project file, its name without directory and extension */
	char *printer;		/* the printer: of the project's printer file, else the stand-in */
	FILE *out;
	int page;		/* number of the page being printed (0 before the first) */
	int inpage, skip, lines, tableend, tablehidden, written, busy;
	int nline;		/* table lines printed since the start */
	int nomatch;		/* the last LlPrintFields record failed the table's filter */
	void *bmp, *gfx;	/* the page's GDI+ surface */
	intptr_t hdc;
	int nodc;
	int32_t job;		/* the job's handle */
	int cell;		/* a label or card page: the labels printed on it */
	int32_t jobid;		/* the printer job's id, 0 when the output is no printer's */
	intptr_t prndc;		/* the printer's device context: the host's (hostdc) or prnbmp's */
	void *prnbmp, *prngfx;
	int hostdc;
};

static const uint16_t empty[1];

static struct ll_prn *prn(ll_job *j)
{
	if (!j->prn)
		j->prn = calloc(1, sizeof *j->prn);
	return j->prn;
}

/* the job's print state while printing (or aborted and not yet ended); else NULL, and *err
 * is the code to answer (else it is 0) */
static struct ll_prn *printing(int32_t job, ll_job **jp, int *err)
{
	ll_job *j = ll_job_get(job);
	int on = j && j->prn && j->prn->state != IDLE;
	if (jp)
		*jp = j;
	*err = on ? 0 : j ? LL_ERR_NOT_YET_PRINTING : LL_ERR_BAD_JOBHANDLE;
	return on ? j->prn : NULL;
}

/* ---- text and paths (UTF-8) ---- */

/* dir + "/" + file; file alone when it is absolute or dir is empty */
static char *join(const char *dir, const char *file)
{
	if (file[0] == '/' || !dir[0])
		return ll_cat3(file, "", "");
	return ll_cat3(dir, dir[strlen(dir) - 1] == '/' ? "" : "/", file);
}

static char *dir_of(const char *path)
{
	const char *s = strrchr(path, '/');
	char *d = s ? malloc(s - path + 2) : NULL;
	if (!s)
		return ll_cat3(".", "", "");
	if (d) {
		memcpy(d, path, s == path ? 1 : s - path);
		d[s == path ? 1 : s - path] = 0;
	}
	return d;
}

static char *base_of(const char *path)
{
	const char *s = strrchr(path, '/'), *dot;
	char *b = ll_cat3(s ? s + 1 : path, "", "");
	if (b && (dot = strrchr(b, '.')) && dot != b)
		b[dot - b] = 0;
	return b;
}

static const char *tmpdir(void)
{
	const char *t = getenv("TMPDIR");
	return t && *t ? t : "/tmp";
}

char *ll_printer_file(const char *base)
{
	char *dir = join(tmpdir(), "ll14-printer"), *file = dir ? ll_cat3(base, ".prn", "") : NULL;
	char *path = file ? join(dir, file) : NULL;
	if (dir)
		mkdir(dir, 0777);
	free(dir);
	free(file);
	return path;
}

/* the preview file of project proj: in path, else the temp path (set, or the system's) */
static char *preview_file(struct ll_prn *p, const uint16_t *proj, const uint16_t *path)
{
	char *pp = ll_to_utf8(proj), *dir = NULL, *base, *file = NULL, *res = NULL;
	if (!pp)
		return NULL;
	if (ll_u16len(path))
		dir = ll_to_utf8(path);
	else if (p && ll_u16len(p->temppath))
		dir = ll_to_utf8(p->temppath);
	else if (p && p->temppath)	/* set to "": beside the project, where the component looks */
		dir = dir_of(pp);
	else
		dir = ll_cat3(tmpdir(), "", "");
	if (dir && (base = base_of(pp))) {
		if ((file = ll_cat3(base, ".ll", "")))
			res = join(dir, file);
		free(base);
	}
	free(file);
	free(dir);
	free(pp);
	return res;
}

/* writes s with backslash, tab, CR and LF escaped */
static void put8(FILE *f, const char *s)
{
	for (; s && *s; s++)
		if (*s == '\\' || *s == '\t' || *s == '\r' || *s == '\n')
			fputs(*s == '\\' ? "\\\\" : *s == '\t' ? "\\t" : *s == '\r' ? "\\r" : "\\n", f);
		else
			fputc(*s, f);
}

static void put(FILE *f, const uint16_t *s)
{
	char *u = ll_to_utf8(s);
	put8(f, u);
	free(u);
}

/* a header line "key: value" */
static void head(FILE *f, const char *key, const char *value)
{
	fprintf(f, "%s: ", key);
	put8(f, value);
	fputc('\n', f);
}

/* ASCII case-insensitive compare of a UTF-16 string with a C string */
static int is(const uint16_t *s, const char *c)
{
	s = s ? s : empty;
	for (; *c; s++, c++)
		if (*s >= 128 || (*s | 0x20) != (*c | 0x20))
			return 0;
	return !*s;
}

/* ---- export parameters: LlXSetParameter(job, 1, target, key) entries of plain.c, named
 * "1" \1 target \1 key; without one for the target, one stored under target "" counts, and
 * with target "" one stored under any target ---- */

static const uint16_t *xparam(ll_job *j, const uint16_t *target, const char *key)
{
	size_t lt = ll_u16len(target), lk = strlen(key);
	uint16_t *name = malloc((lt + lk + 4) * sizeof *name), *q = name;
	ll_item *it = NULL;
	if (name) {
		*q++ = '1';
		*q++ = 1;
		for (size_t i = 0; i < lt; i++)
			*q++ = target[i];
		*q++ = 1;
		for (size_t i = 0; i <= lk; i++)
			*q++ = (uint16_t)key[i];
		it = ll_name(&j->xparams, name, 0, 0);
		free(name);
	}
	for (int i = j->xparams.n - 1; i >= 0 && !it; i--) {
		const uint16_t *n = j->xparams.v[i].name, *k = n;
		if (!n || n[0] != '1' || n[1] != 1)
			continue;
		for (k = n + 2; *k && *k != 1; k++)
			;
		if (*k == 1 && is(k + 1, key) && (!lt || k == n + 2))
			it = &j->xparams.v[i];
	}
	return it ? it->str : NULL;
}

/* ---- GDI+ ---- */

typedef struct { uint32_t version; void *callback; int32_t nothread, nocodecs; } gp_startup;

void *ll_gdip(const char *name)
{
	static void *lib;
	static int started;
	static const char *const names[] = { "libgdiplus.so", "libgdiplus.so.0",
		"/usr/lib/libgdiplus.so", "/usr/lib/libgdiplus.so.0" };
	int (*bitmap)(int, int, int, int, void *, void **);
	int (*dispose)(void *);
	int (*startup)(uintptr_t *, const gp_startup *, void *);
	for (int load = 0; !lib && load < 2; load++)
		for (size_t i = 0; !lib && i < sizeof names / sizeof *names; i++)
			lib = dlopen(names[i], RTLD_LAZY | (load ? RTLD_GLOBAL : RTLD_NOLOAD));
	if (!lib)
		return NULL;
	if (!started) {		/* libgdiplus answers 18 (GdiplusNotInitialized) until started */
		void *b = NULL;
		uintptr_t token;
		gp_startup in = { 1, NULL, 0, 0 };
		started = 1;
		bitmap = (int (*)(int, int, int, int, void *, void **))dlsym(lib,
			"GdipCreateBitmapFromScan0");
		dispose = (int (*)(void *))dlsym(lib, "GdipDisposeImage");
		startup = (int (*)(uintptr_t *, const gp_startup *, void *))dlsym(lib, "GdiplusStartup");
		if (bitmap && dispose && startup && bitmap(1, 1, 0, 0x26200A, NULL, &b) == 18)
			startup(&token, &in, NULL);
		else if (b && dispose)
			dispose(b);
	}
	return dlsym(lib, name);
}

/* a device context: GdipGetDC on a page-sized bitmap's graphics; 0 without GDI+ */
static intptr_t surface(void **bmp, void **gfx)
{
	intptr_t hdc = 0;
	LL_GDIP(int, GdipCreateBitmapFromScan0, (int, int, int, int, void *, void **));
	LL_GDIP(int, GdipGetImageGraphicsContext, (void *, void **));
	LL_GDIP(int, GdipGraphicsClear, (void *, uint32_t));
	LL_GDIP(int, GdipGetDC, (void *, intptr_t *));
	LL_GDIP(int, GdipDeleteGraphics, (void *));
	LL_GDIP(int, GdipDisposeImage, (void *));
	if (!GdipCreateBitmapFromScan0 || !GdipGetImageGraphicsContext || !GdipGetDC
	    || !GdipDeleteGraphics || !GdipDisposeImage
	    || GdipCreateBitmapFromScan0(LL_PRN_PAGE_W, LL_PRN_PAGE_H, 0, 0x26200A /* 32bppARGB */,
		NULL, bmp))
		return *bmp = NULL, 0;
	if (GdipGetImageGraphicsContext(*bmp, gfx)) {
		GdipDisposeImage(*bmp);
		*bmp = *gfx = NULL;
		return 0;
	}
	if (GdipGraphicsClear)
		GdipGraphicsClear(*gfx, 0xFFFFFFFF);
	if (GdipGetDC(*gfx, &hdc))
		hdc = 0;
	return hdc;
}

static void surface_free(void **bmp, void **gfx, intptr_t hdc)
{
	LL_GDIP(int, GdipReleaseDC, (void *, intptr_t));
	LL_GDIP(int, GdipDeleteGraphics, (void *));
	LL_GDIP(int, GdipDisposeImage, (void *));
	if (hdc && GdipReleaseDC)
		GdipReleaseDC(*gfx, hdc);
	if (*gfx && GdipDeleteGraphics)
		GdipDeleteGraphics(*gfx);
	if (*bmp && GdipDisposeImage)
		GdipDisposeImage(*bmp);
	*bmp = *gfx = NULL;
}

/* the page's device context: the printer's when printing to one, else a surface per page */
static intptr_t page_dc(struct ll_prn *p)
{
	if (p->prndc)
		return p->prndc;
	if (!p->hdc && !p->nodc)
		p->nodc = !(p->hdc = surface(&p->bmp, &p->gfx));
	return p->hdc;
}

static void page_dc_free(struct ll_prn *p)
{
	surface_free(&p->bmp, &p->gfx, p->hdc);
	p->hdc = 0;
	p->nodc = 0;
}

/* ---- the project's objects ---- */

static ll_obj *objects(struct ll_prn *p)
{
	return p->proj ? ll_obj_named(p->proj, "Objects") : NULL;
}

static int obj_type(const ll_obj *o)	/* LL_OBJ_ */
{
	static const struct { const char *name; int type; } map[] = {
		{ "Text", 1 }, { "Rectangle", 2 }, { "Line", 3 }, { "Barcode", 4 }, { "Drawing", 5 },
		{ "Table", 6 }, { "ReportContainer", 6 }, { "Template", 7 }, { "Ellipse", 8 },
		{ "Group", 9 }, { "RTF", 10 }, { "RTFText", 10 }, { "LLX", 11 }, { "Chart", 11 },
		{ "Crosstab", 11 }, { "Html", 11 }, { "Input", 12 }
	};
	const uint16_t *t = ll_obj_type(o);
	for (int pass = 0; pass < 2; pass++, t = ll_obj_prop(o, "ObjectType"))
		for (size_t i = 0; i < sizeof map / sizeof *map; i++)
			if (is(t, map[i].name))
				return map[i].type;
	return 0;
}

/* a decimal number (maybe with a fraction: rounded), whatever the locale */
static int number(const uint16_t *s, int32_t *v)
{
	long n = 0;
	int neg = 0, digits = 0, up = 0;
	if (!s)
		return 0;
	while (*s == ' ')
		s++;
	if (*s == '-' || *s == '+')
		neg = *s++ == '-';
	for (; *s >= '0' && *s <= '9' && n < 100000000; s++, digits++)
		n = n * 10 + (*s - '0');
	if (*s == '.') {
		up = s[1] >= '5' && s[1] <= '9';
		for (s++; *s >= '0' && *s <= '9'; s++)
			digits++;
	}
	while (*s == ' ')
		s++;
	if (!digits || *s)
		return 0;
	*v = (int32_t)(neg ? -(n + up) : n + up);
	return 1;
}

/* the object's rectangle from X, Y, Width, Height, else Position.Left/Top/Width/Height */
static rect obj_rect(const ll_obj *o)
{
	static const char *const keys[2][4] = { { "X", "Y", "Width", "Height" },
		{ "Left", "Top", "Width", "Height" } };
	int32_t v[4];
	rect r = { 50, 50, LL_PRN_PAGE_W - 50, LL_PRN_PAGE_H - 50 };
	for (int k = 0; k < 2; k++) {
		const ll_obj *src = k ? ll_obj_named(o, "Position") : o;
		int i = 0;
		while (src && i < 4 && number(ll_obj_prop(src, keys[k][i]), &v[i]))
			i++;
		if (i == 4) {
			r.left = v[0];
			r.top = v[1];
			r.right = v[0] + v[2];
			r.bottom = v[1] + v[3];
			break;
		}
	}
	return r;
}

static int obj_on(struct ll_prn *p, const uint16_t *name)
{
	ll_item *it = ll_name(&p->off, name, 0, 0);
	return it ? !it->num : !p->alloff;
}

/* ---- "is used": does the project mention the name? ---- */

/* what a print uses: all when the project has no objects, else what it mentions */
static int in_project(ll_job *j, struct ll_prn *p, const uint16_t *name)
{
	return !p->proj || !ll_obj_count(objects(p))
	    || ll_obj_mentions(p->proj, name, ll_option(j, LL_OPTION_VARSCASESENSITIVE) != 0);
}

/* outside a print everything is used (the designer and the definitions need it all) */
static int used(int32_t job, const uint16_t *name)
{
	ll_job *j = ll_job_get(job);
	struct ll_prn *p = j ? j->prn : NULL;
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	return !p || p->state == IDLE || in_project(j, p, name);
}

int32_t LlPrintIsVariableUsedW(int32_t hLlJob, const uint16_t *VarName)
{
	return used(hLlJob, VarName);
}

int32_t LlPrintIsFieldUsedW(int32_t hLlJob, const uint16_t *pszFieldName)
{
	return used(hLlJob, pszFieldName);
}

int32_t LlPrintIsChartFieldUsedW(int32_t hLlJob, const uint16_t *pszFieldName)
{
	return used(hLlJob, pszFieldName);
}

/* ---- notifications ---- */

static int wants(ll_job *j, int bit)
{
	return j->callback && (ll_option(j, OPTION_CALLBACKMASK) & bit);
}

static int notify(ll_job *j, struct ll_prn *p, int msg, void *data)
{
	int r;
	p->busy++;
	r = ll_notify(j->handle, msg, (intptr_t)data);
	p->busy--;
	return r;
}

/* rc: the label's cell, NULL for the page */
static void page_note(ll_job *j, struct ll_prn *p, int msg, int pre, const rect *rc)
{
	ll_page s = { sizeof s, 0, pre, 0, 0, { 0, 0, LL_PRN_PAGE_W, LL_PRN_PAGE_H } };
	if (p->state != PRINTING || !wants(j, msg == CMND_PAGE ? CB_PAGE : CB_PROJECT))
		return;
	if (rc)
		s.rcPaint = *rc;
	s.hRefDC = s.hPaintDC = page_dc(p);
	notify(j, p, msg, &s);
}

/* one LL_CMND_DRAW_USEROBJ for each entry of l that has the user-object type: entry i in
 * cells[i], else in the label's cell (NULL: the page less a margin) */
static void userobjs(ll_job *j, struct ll_prn *p, ll_list *l, const rect *cells, const rect *cell)
{
	for (int i = 0; i < l->n && p->state == PRINTING; i++) {
		ll_userobj s = { .nSize = sizeof s };
		uint16_t *name, *contents;
		if (l->v[i].num != DRAWING_USEROBJ || !j->callback || !in_project(j, p, l->v[i].name))
			continue;
		name = ll_u16dup(l->v[i].name);	/* the callback may redefine the entry */
		contents = ll_u16dup(l->v[i].str);
		s.pszName = name;
		s.pszContents = contents;
		s.pszParameters = empty;
		s.lPara = DRAWING_USEROBJ;
		s.hRefDC = s.hPaintDC = page_dc(p);
		s.rcPaint = cells ? cells[i] : cell ? *cell
			  : (rect){ 50, 50, LL_PRN_PAGE_W - 50, LL_PRN_PAGE_H - 50 };
		if (name && contents)
			notify(j, p, CMND_DRAW_USEROBJ, &s);
		free(name);
		free(contents);
	}
}

/* ---- the printer: its device context is the host's (LL_CMND_HOSTPRINTER, with the option
 * UseHostprinter, when the host answers one), else a GDI+ surface of the job's own; the
 * ChangeDCProperties notifications go out when it is made, when the document starts and at each
 * page; the job's supervision (unless switched off) reports it spooling, each page printed and
 * its end, under an id counted over the printer jobs ---- */

static int32_t spooled;		/* printer jobs so far */

static int printer_note(ll_job *j, struct ll_prn *p, int msg, int cmd)
{
	uint16_t *dev = ll_from_utf8(p->printer);
	ll_printer s = { sizeof s, 0, cmd, p->prndc, LL_PRN_PAGE_W > LL_PRN_PAGE_H
		? DMORIENT_LANDSCAPE : DMORIENT_PORTRAIT, 0, dev, DMPAPER_A4, LL_PRN_PAGE_W,
		LL_PRN_PAGE_H };
	int r = dev ? notify(j, p, msg, &s) : 0;
	free(dev);	/* (a copy the component writes back in its place is the runtime's) */
	if (msg == CMND_HOSTPRINTER && cmd == PRN_CREATE_DC && r && s.hDC) {
		p->prndc = s.hDC;
		p->hostdc = 1;
	}
	return r;
}

static void printjob(ll_job *j, struct ll_prn *p, int status)
{
	uint16_t *dev = ll_from_utf8(p->printer);
	ll_jobinfo s = { sizeof s, j->handle, dev, p->jobid, status };
	if (dev && !ll_option(j, OPTION_NOPRINTJOBSUPERVISION))
		notify(j, p, INFO_PRINTJOB, &s);
	free(dev);
}

static void printer_open(ll_job *j, struct ll_prn *p)
{
	p->jobid = ++spooled;
	if (ll_option(j, OPTION_USEHOSTPRINTER))
		printer_note(j, p, CMND_HOSTPRINTER, PRN_CREATE_DC);
	if (!p->prndc)
		p->prndc = surface(&p->prnbmp, &p->prngfx);
	printer_note(j, p, CMND_DC_CREATE, 0);
	printer_note(j, p, CMND_DC_DOC, 0);
	printjob(j, p, JOB_SPOOLING);
}

static void printer_close(struct ll_prn *p, int status)
{
	ll_job *j = ll_job_get(p->job);
	if (j)
		printjob(j, p, status);
	if (j && p->hostdc)
		printer_note(j, p, CMND_HOSTPRINTER, PRN_DELETE_DC);
	else if (!p->hostdc)
		surface_free(&p->prnbmp, &p->prngfx, p->prndc);
	p->prndc = 0;
	p->jobid = p->hostdc = 0;
}

/* ---- the project's sum and user variables (items with Name and Contents in its lists
 * "SumVariables" and "UserVariables"), kept in the job's sumvars and uservars that
 * LlGet*VariableContents read: a sum is 0 when the print starts (a page sum, IsPageSum True,
 * also when a page begins) and adds its Contents, a number over the variables and fields, at
 * each printed table line; a user variable is its Contents, evaluated when the print starts, a
 * page begins and at each printed table line, and keeps its value where that fails ---- */

enum { SUMS_START, SUMS_PAGE, SUMS_LINE };

static double num_of(const uint16_t *s, int *bad)
{
	char *u = ll_to_utf8(s);
	double d = 0;
	*bad |= !u || ll_number_of(u, &d);
	free(u);
	return d;
}

static void sums(ll_job *j, struct ll_prn *p, int at)
{
	static const uint16_t zero[] = { '0', 0 };
	int cs = ll_option(j, LL_OPTION_VARSCASESENSITIVE) != 0;
	for (int user = 0; user < 2; user++) {
		ll_obj *l = ll_obj_named(p->proj, user ? "UserVariables" : "SumVariables");
		for (int i = 0; i < ll_obj_count(l); i++) {
			ll_obj *o = ll_obj_item(l, i);
			const uint16_t *name = ll_obj_prop(o, "Name");
			uint16_t *v = NULL, *t;
			int type = 0, bad = 0, r;
			ll_item *it;
			it = ll_u16len(name) ? ll_name(user ? &j->uservars : &j->sumvars, name, cs, 1) : NULL;
			if (!it)
				continue;
			if (!user) {
				it->num = LL_NUMERIC;
				if (at == SUMS_START || !it->str
				    || (at == SUMS_PAGE && is(ll_obj_prop(o, "IsPageSum"), "True")))
					ll_setstr(it, zero);
				if (at != SUMS_LINE)
					continue;
			}
			r = ll_expr_eval(j, ll_obj_prop(o, "Contents"), 1, 0, &v, &type);
			if (user && !r) {
				free(it->str);
				it->str = v;
				v = NULL;
			} else if (user && !it->str) {
				ll_setstr(it, empty);
			} else if (!user && !r && type == 1) {	/* LL_EXPRTYPE_DOUBLE */
				double sum = num_of(it->str, &bad) + num_of(v, &bad);
				if (!bad && (t = ll_number_text(sum))) {
					free(it->str);
					it->str = t;
				}
			}
			free(v);
		}
	}
}

/* ---- output ---- */

static const char *dest_name(int d)
{
	return d == DEST_PRV ? "Preview" : d == DEST_EXPORT ? "Export" : d == DEST_FILE ? "File"
	     : "Printer";
}

static int dest_of(int mode)	/* LL_PRINT_ mode to LL_DESTINATION_ */
{
	mode &= 0x0F00;
	return mode == 0x200 ? DEST_PRV : mode == 0x400 ? DEST_FILE : mode == 0x800 ? DEST_EXPORT
	     : DEST_PRN;
}

static const uint16_t *prnoptstr(ll_job *j, int32_t idx)
{
	ll_item *it = ll_key(&j->prnoptstr, idx, 0);
	return it && it->str ? it->str : empty;
}

static int32_t prnopt(ll_job *j, int32_t idx, int32_t def)
{
	ll_item *it = ll_key(&j->prnopt, idx, 0);
	return it ? it->num : def;
}

static void set_prnopt(ll_job *j, int32_t idx, int32_t v)
{
	ll_item *it = ll_key(&j->prnopt, idx, 1);
	if (it)
		it->num = v;
}

/* the destination: the print mode's, unless Dialog_Destination has been set to another */
static int destination(ll_job *j, struct ll_prn *p)
{
	int d = dest_of(p->mode), def = d == DEST_EXPORT ? DEST_FILE : d;
	int dlg = prnopt(j, PRNOPT_DEST, def);
	if (dlg == def)
		return d;
	return dlg == DEST_PRV || dlg == DEST_PRN || dlg == DEST_FILE || dlg == DEST_EXPORT ? dlg : d;
}

/* the output file: NULL when out of memory */
static char *out_path(ll_job *j, struct ll_prn *p, int d)
{
	char *s = NULL, *dir, *file;
	if (d == DEST_PRV) {
		uint16_t *proj = ll_from_utf8(p->path);
		s = proj ? preview_file(p, proj, NULL) : NULL;
		free(proj);
	} else if (d == DEST_EXPORT) {
		const uint16_t *target = prnoptstr(j, PRNOPTSTR_EXPORT), *path, *name;
		path = xparam(j, target, "Export.Path");
		name = xparam(j, target, "Export.File");
		dir = ll_u16len(path) ? ll_to_utf8(path) : dir_of(p->path);
		file = ll_u16len(name) ? ll_to_utf8(name) : ll_cat3(p->base, ".txt", "");
		if (dir && file)
			s = join(dir, file);
		free(dir);
		free(file);
	} else if (d == DEST_FILE && ll_u16len(prnoptstr(j, PRNOPTSTR_FILENAME))) {
		s = ll_to_utf8(prnoptstr(j, PRNOPTSTR_FILENAME));
	} else {
		s = ll_printer_file(p->base);
	}
	return s;
}

static int open_out(ll_job *j, struct ll_prn *p)
{
	int d = destination(j, p);
	char *path = out_path(j, p, d), *port = ll_printer_file(p->base), *name, buf[256], exe[256];
	struct passwd *pw = getpwuid(getuid());
	const char *user = pw ? pw->pw_name : getenv("USER");
	ssize_t n = readlink("/proc/self/exe", exe, sizeof exe - 1);
	time_t now = time(NULL);
	FILE *f = path ? fopen(path, "w") : NULL;
	if (!f) {
		free(path);
		free(port);
		return path ? LL_ERR_CANNOTCREATETEMPFILE : LL_ERR_NO_MEMORY;
	}
	fprintf(f, "%s\n", LL_PRN_MAGIC);
	head(f, "Project", p->path);
	fprintf(f, "ProjectType: %d\n", p->type);
	head(f, "Destination", dest_name(d));
	head(f, "File", path);
	name = ll_u16len(prnoptstr(j, PRNOPTSTR_JOBNAME)) ? ll_to_utf8(prnoptstr(j,
		PRNOPTSTR_JOBNAME)) : NULL;
	head(f, "JobName", name ? name : p->base);
	free(name);
	head(f, "Printer", p->printer);
	head(f, "Port", port);
	fprintf(f, "Copies: %d\nBoxType: %d\nUnits: 1\nPageWidth: %d\nPageHeight: %d\n",
		(int)prnopt(j, PRNOPT_COPIES, 1), p->boxtype, LL_PRN_PAGE_W, LL_PRN_PAGE_H);
	strftime(buf, sizeof buf, "%Y-%m-%d %H:%M:%S", localtime(&now));
	head(f, "Created", buf);
	exe[n > 0 ? n : 0] = 0;
	head(f, "CreationApp", strrchr(exe, '/') ? strrchr(exe, '/') + 1 : exe);
	head(f, "CreationDll", "libll14stub.so (List & Label 14 stand-in)");
	n = snprintf(buf, sizeof buf, "%s@", user ? user : "");
	if (n < 0 || n >= (ssize_t)sizeof buf || gethostname(buf + n, sizeof buf - n))
		buf[n > 0 && n < (ssize_t)sizeof buf ? n : 0] = 0;
	buf[sizeof buf - 1] = 0;
	head(f, "CreationUser", buf);
	free(path);
	free(port);
	p->out = f;
	if (d == DEST_PRN)
		printer_open(j, p);
	return 0;
}

static void close_out(struct ll_prn *p, const char *how)
{
	if (!p->out)
		return;
	fprintf(p->out, "--- %s (%d pages) ---\n", how, p->written);
	fclose(p->out);
	p->out = NULL;
	if (p->jobid)
		printer_close(p, strcmp(how, "End of job") ? JOB_DELETED : JOB_PRINTED);
}

/* the table's area: the first table object's rectangle, else most of the page */
static rect table_rect(struct ll_prn *p)
{
	ll_obj *objs = objects(p);
	for (int i = 0; i < ll_obj_count(objs); i++)
		if (obj_type(ll_obj_item(objs, i)) == OBJ_TABLE)
			return obj_rect(ll_obj_item(objs, i));
	return (rect){ 50, 300, LL_PRN_PAGE_W - 50, LL_PRN_PAGE_H - 50 };
}

static void page_end(ll_job *j, struct ll_prn *p)
{
	if (!p->inpage)
		return;
	if (!p->skip) {
		page_note(j, p, CMND_PAGE, 0, NULL);
		if (p->jobid)
			printjob(j, p, JOB_PRINTING);
	}
	page_dc_free(p);
	p->inpage = 0;
}

/* ---- a label or card page is a sheet of its project's "Layout": XCount x YCount cells (1 x 1
 * without one), the first XOffset, YOffset from the page's corner, each XSize x YSize (else its
 * share of the page), XDistance, YDistance apart, filled row by row, one label each ---- */

static int32_t layout(struct ll_prn *p, const char *key, int32_t def)
{
	int32_t v;
	return number(ll_obj_prop(ll_obj_named(p->proj, "Layout"), key), &v) ? v : def;
}

/* the number of cells; with rc, cell n's rectangle into it */
static int sheet(struct ll_prn *p, int n, rect *rc)
{
	int32_t nx = layout(p, "XCount", 1), ny = layout(p, "YCount", 1), ox, oy, dx, dy, w, h;
	nx = nx < 1 ? 1 : nx;
	ny = ny < 1 ? 1 : ny;
	if (rc) {
		ox = layout(p, "XOffset", 0);
		oy = layout(p, "YOffset", 0);
		dx = layout(p, "XDistance", 0);
		dy = layout(p, "YDistance", 0);
		w = layout(p, "XSize", (LL_PRN_PAGE_W - 2 * ox - (nx - 1) * dx) / nx);
		h = layout(p, "YSize", (LL_PRN_PAGE_H - 2 * oy - (ny - 1) * dy) / ny);
		rc->left = ox + n % nx * (w + dx);
		rc->top = oy + n / nx * (h + dy);
		rc->right = rc->left + w;
		rc->bottom = rc->top + h;
	}
	return nx * ny;
}

/* the variables and the objects: a list's on its page, a label's in its cell */
static void content(ll_job *j, struct ll_prn *p, const rect *cell)
{
	ll_obj *objs = objects(p);
	int tables = 0, shown = 0;
	for (int i = 0; i < j->vars.n; i++) {
		if (!in_project(j, p, j->vars.v[i].name))
			continue;
		put(p->out, j->vars.v[i].name);
		fputc('=', p->out);
		put(p->out, j->vars.v[i].str);
		fputc('\n', p->out);
	}
	if (cell)
		page_note(j, p, CMND_PROJECT, 1, cell);
	for (int i = 0; i < ll_obj_count(objs) && p->state == PRINTING; i++) {
		ll_obj *o = ll_obj_item(objs, i);
		const uint16_t *name = ll_obj_prop(o, "Name");
		rect r = obj_rect(o);
		ll_object s;
		int hide = 0;
		if (cell)
			r = (rect){ r.left + cell->left, r.top + cell->top, r.right + cell->left,
				r.bottom + cell->top };
		s = (ll_object){ sizeof s, name ? name : empty, obj_type(o), 1, 0, 0, r };
		tables += s.nType == OBJ_TABLE;
		if (!obj_on(p, s.pszName))
			continue;
		if (wants(j, CB_OBJECT)) {
			s.hRefDC = s.hPaintDC = page_dc(p);
			hide = notify(j, p, CMND_OBJECT, &s) == 1;
		}
		if (hide || p->state != PRINTING)
			continue;
		shown += s.nType == OBJ_TABLE;
		fputs("Object ", p->out);
		put(p->out, name);
		fputc('\n', p->out);
		if (s.nType == 11 && page_dc(p))	/* a designer object draws itself (llx.c) */
			ll_llx_show(j, o, page_dc(p), r.left, r.top, r.right, r.bottom);
		if (wants(j, CB_OBJECT)) {
			ll_object post = { sizeof post, name ? name : empty, obj_type(o), 0,
				page_dc(p), page_dc(p), r };
			notify(j, p, CMND_OBJECT, &post);
		}
	}
	p->tablehidden = tables && !shown;	/* the table objects are all off or hidden */
	userobjs(j, p, &j->vars, NULL, cell);
	if (cell)
		page_note(j, p, CMND_PROJECT, 0, cell);
}

static int page_begin(ll_job *j, struct ll_prn *p)
{
	int r;
	if (!p->out && (r = open_out(j, p)))
		return r;
	page_end(j, p);
	if (p->state != PRINTING)
		return LL_ERR_USER_ABORTED;
	p->page++;
	set_prnopt(j, PRNOPT_PAGEINDEX, p->page);
	p->inpage = 1;
	p->lines = p->tableend = p->cell = 0;
	sums(j, p, SUMS_PAGE);
	p->skip = p->page < prnopt(j, PRNOPT_STARTPAGE, 1)
	       || p->page > prnopt(j, PRNOPT_LASTPAGE, LAST_PAGE);
	p->tablehidden = p->skip;
	if (p->skip)
		return 0;
	p->written++;
	if (p->jobid)
		printer_note(j, p, CMND_DC_PAGE, 0);
	fprintf(p->out, "--- Page %d ---\n", p->page);
	page_note(j, p, CMND_PAGE, 1, NULL);
	if (p->type == 2 && p->state == PRINTING)
		content(j, p, NULL);
	return p->state == PRINTING ? 0 : LL_ERR_USER_ABORTED;
}

/* the next label, in the next cell; LL_WRN_REPEAT_DATA, printing nothing, when the sheet is full:
 * the page ends and the call repeated prints it on the next */
static int label(ll_job *j, struct ll_prn *p)
{
	rect cell;
	int r;
	if (p->inpage && p->cell >= sheet(p, 0, NULL)) {
		page_end(j, p);
		return p->state == PRINTING ? LL_WRN_REPEAT_DATA : LL_ERR_USER_ABORTED;
	}
	if (!p->inpage && (r = page_begin(j, p)))
		return r;
	sheet(p, p->cell++, &cell);
	if (!p->skip)
		content(j, p, &cell);
	return p->state == PRINTING ? 0 : LL_ERR_USER_ABORTED;
}

/* an output that cannot be created ends the print: later calls answer the error */
static int failed(struct ll_prn *p, int r)
{
	if (r == LL_ERR_CANNOTCREATETEMPFILE || r == LL_ERR_NO_MEMORY) {
		p->state = ABORTED;
		p->err = r;
	}
	return r;
}

/* LlPrintAbort within a notification takes effect when the outer call returns */
static int settle(struct ll_prn *p, int r)
{
	if (!p->busy && p->state == ABORTED) {
		page_dc_free(p);
		p->inpage = 0;
		close_out(p, "Aborted");
	}
	return p->state == ABORTED && r >= 0 ? LL_ERR_USER_ABORTED : r;
}

static void finish(struct ll_prn *p)
{
	if (p->jobid)
		printer_close(p, JOB_DELETED);
	page_dc_free(p);
	if (p->out)
		fclose(p->out);
	p->out = NULL;
	ll_obj_free(p->proj);
	p->proj = NULL;
	free(p->path);
	free(p->base);
	free(p->printer);
	p->path = p->base = p->printer = NULL;
	p->state = IDLE;
	p->inpage = 0;
}

void ll_print_free(ll_job *j)
{
	struct ll_prn *p = j->prn;
	if (!p)
		return;
	close_out(p, "Aborted");
	finish(p);
	ll_list_clear(&p->off);
	free(p->temppath);
	free(p->boxtext);
	free(p);
	j->prn = NULL;
}

/* ---- printing ---- */

/* an expression of the project (a property Contents, Condition, Formula or Filter) in error as
 * the print starts, parsed and checked over the variables and fields defined (not evaluated):
 * LL_NTFY_EXPRERROR with its text */
static const char *const expressions[] = { "Contents", "Condition", "Formula", "Filter" };

static void expr_check(void *job, const uint16_t *text)
{
	ll_job *j = job;
	uint16_t *v = NULL;
	int type;
	if (ll_u16len(text) && ll_expr_eval(j, text, 1, 1, &v, &type) == LL_ERR_EXPRESSION && v)
		notify(j, j->prn, NTFY_EXPRERROR, v);
	free(v);
}

static int start(int32_t job, int32_t type, const uint16_t *project, int32_t options,
	int32_t boxtype)
{
	ll_job *j = ll_job_get(job);
	struct ll_prn *p = j ? prn(j) : NULL;
	ll_obj *proj;
	uint16_t *dev;
	struct stat st;
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	if (!p)
		return LL_ERR_NO_MEMORY;
	if (p->state == PRINTING)
		return LL_ERR_ALREADY_PRINTING;
	finish(p);	/* an aborted print that was not ended */
	if (!(p->path = ll_to_utf8(project)))
		return LL_ERR_NO_MEMORY;
	if (!(proj = ll_project_load(project))) {
		int r = stat(p->path, &st) ? LL_ERR_CFGNOTFOUND : LL_ERR_CFGBADFILE;
		finish(p);
		return r;
	}
	p->proj = proj;
	ll_db_start(j, proj);
	p->type = (type & 15) >= 1 && (type & 15) <= 3 ? type & 15 : 2;
	dev = ll_printer_device(j, p->type, project, 0);
	p->printer = ll_u16len(dev) ? ll_to_utf8(dev) : ll_cat3(LL_PRN_PRINTER, "", "");
	free(dev);
	p->base = base_of(p->path);
	if (!p->base || !p->printer || ll_print_project(j, p->type, project)) {
		finish(p);
		return LL_ERR_NO_MEMORY;
	}
	p->job = job;
	p->mode = options;
	p->boxtype = boxtype;
	p->state = PRINTING;
	p->err = 0;
	p->page = p->written = p->nline = p->chartrows = p->nomatch = 0;
	p->alloff = 0;
	ll_list_clear(&p->off);
	set_prnopt(j, PRNOPT_COPIES, 1);
	set_prnopt(j, PRNOPT_STARTPAGE, 1);
	set_prnopt(j, PRNOPT_COPIES_SUPPORTED, 1);
	set_prnopt(j, PRNOPT_LASTPAGE, LAST_PAGE);
	set_prnopt(j, PRNOPT_PAGEINDEX, 0);
	set_prnopt(j, PRNOPT_DEST, dest_of(options) == DEST_EXPORT ? DEST_FILE : dest_of(options));
	sums(j, p, SUMS_START);
	for (size_t i = 0; i < sizeof expressions / sizeof *expressions; i++)
		ll_obj_each(proj, expressions[i], expr_check, j);
	return 0;
}

int32_t LlPrintStartW(int32_t hLlJob, int32_t nObjType, const uint16_t *pszObjName,
	int32_t nPrintOptions, int32_t dummy)
{
	return start(hLlJob, nObjType, pszObjName, nPrintOptions, -1);
}

int32_t LlPrintWithBoxStartW(int32_t hLlJob, int32_t nObjType, const uint16_t *pszObjName,
	int32_t nPrintOptions, int32_t nBoxType, intptr_t hWnd, const uint16_t *pszTitle)
{
	return start(hLlJob, nObjType, pszObjName, nPrintOptions, nBoxType);
}

/* starts the next page (a label or card: prints the next label) */
int32_t LlPrint(int32_t hLlJob)
{
	ll_job *j;
	int r;
	struct ll_prn *p = printing(hLlJob, &j, &r);
	if (!p || p->state == ABORTED)
		return p ? (p->err ? p->err : LL_ERR_USER_ABORTED) : r;
	p->busy++;
	r = p->type == 2 ? page_begin(j, p) : label(j, p);
	p->busy--;
	return settle(p, failed(p, r));
}

int32_t LlPrintWillMatchFilter(int32_t hLlJob);
static const ll_obj *find_table(const ll_obj *list, const uint16_t *name);

/* the data lines of the table printed (of the data binding, else the first) */
static const ll_obj *data_lines(ll_job *j, struct ll_prn *p)
{
	const ll_obj *t = ll_db_table(j) ? ll_db_table(j) : find_table(objects(p), NULL);
	return ll_obj_named(ll_obj_named(t, "Lines"), "Data");
}

/* after a line's fields: each text field of the current table's data lines whose Contents is
 * more than a field's name, as "<Contents>=<its value>" (one that cannot be evaluated is left
 * out); k fields are written before it */
static void computed(ll_job *j, struct ll_prn *p, int k)
{
	const ll_obj *data = data_lines(j, p);
	int cs = ll_option(j, LL_OPTION_VARSCASESENSITIVE) != 0;
	for (int i = 0; i < ll_obj_count(data); i++) {
		const ll_obj *f = ll_obj_named(ll_obj_item(data, i), "Fields");
		for (int n = 0; n < ll_obj_count(f); n++) {
			const uint16_t *c = ll_obj_prop(ll_obj_item(f, n), "Contents");
			uint16_t *v = NULL;
			int type;
			if (is(ll_obj_type(ll_obj_item(f, n)), "Text") && ll_u16len(c)
			    && !ll_name(&j->fields, c, cs, 0) && !ll_expr_eval(j, c, 1, 0, &v, &type)) {
				fputs(k++ ? "\t" : "", p->out);
				put(p->out, c);
				fputc('=', p->out);
				put(p->out, v);
			}
			free(v);
		}
	}
}

/* the designer objects (llx.c) among the fields of the data lines draw themselves in their
 * cells: the line shared evenly by the line's fields */
static void llx_cells(ll_job *j, struct ll_prn *p, rect line)
{
	const ll_obj *data = data_lines(j, p);
	for (int d = 0; d < ll_obj_count(data) && page_dc(p); d++) {
		const ll_obj *f = ll_obj_named(ll_obj_item(data, d), "Fields");
		int32_t n = ll_obj_count(f), w = line.right - line.left;
		for (int i = 0; i < n && p->state == PRINTING; i++)
			if (obj_type(ll_obj_item(f, i)) == 11)
				ll_llx_show(j, ll_obj_item(f, i), page_dc(p), line.left + w * i / n,
					line.top, line.left + w * (i + 1) / n, line.bottom);
	}
}

/* one table line with the fields; LL_WRN_REPEAT_DATA, writing nothing, when the page is full;
 * a record that fails the table's filter (not True) writes nothing and is notified */
int32_t LlPrintFields(int32_t hLlJob)
{
	ll_job *j;
	int r = 0;
	struct ll_prn *p = printing(hLlJob, &j, &r);
	rect area, line, *cells;
	int n, m = 0, k = 0;
	char *on;
	if (!p || p->state == ABORTED)
		return p ? (p->err ? p->err : LL_ERR_USER_ABORTED) : r;
	p->busy++;
	if (!p->inpage)
		r = page_begin(j, p);
	if (!r && (p->nomatch = LlPrintWillMatchFilter(hLlJob) != 1)) {	/* no line */
		notify(j, p, 1000, NULL);	/* LL_NTFY_FAILSFILTER */
		p->busy--;
		return settle(p, 0);
	}
	if (r || p->lines >= LINES) {
		p->busy--;
		return r ? settle(p, failed(p, r)) : LL_WRN_REPEAT_DATA;
	}
	area = table_rect(p);
	line = (rect){ area.left, area.top + (area.bottom - area.top) * p->lines / LINES, area.right,
		area.top + (area.bottom - area.top) * (p->lines + 1) / LINES };
	n = j->fields.n;
	cells = malloc((n ? n : 1) * sizeof *cells);
	on = malloc(n ? n : 1);
	if (!cells || !on) {
		free(cells);
		free(on);
		p->busy--;
		return LL_ERR_NO_MEMORY;
	}
	for (int i = 0; i < n; i++)	/* the fields the project uses, in columns */
		m += on[i] = in_project(j, p, j->fields.v[i].name)
			&& ll_db_field(j, j->fields.v[i].name);
	for (int i = 0; i < n; i++, k += on[i - 1])
		cells[i] = on[i] ? (rect){ line.left + (line.right - line.left) * k / m, line.top,
			line.left + (line.right - line.left) * (k + 1) / m, line.bottom } : (rect){ 0 };
	sums(j, p, SUMS_LINE);
	p->tableend = 0;
	if (!p->skip && !p->tablehidden) {
		int coloring = ll_option(j, OPTION_TABLE_COLORING);
		for (int i = k = 0; i < n; i++) {
			if (!on[i])
				continue;
			fputs(k++ ? "\t" : "", p->out);
			put(p->out, j->fields.v[i].name);
			fputc('=', p->out);
			put(p->out, j->fields.v[i].str);
		}
		computed(j, p, k);
		fputc('\n', p->out);
		if ((coloring == 1 || coloring == 2) && wants(j, CB_TABLELINE)) {
			ll_tableline s = { sizeof s, 1, page_dc(p), page_dc(p), line, p->lines,
				p->nline, 0, 0, line };
			notify(j, p, CMND_TABLELINE, &s);
		}
		for (int i = k = 0; i < n && (coloring == 1 || coloring == 2)
		     && wants(j, CB_TABLEFIELD) && p->state == PRINTING; i++) {
			ll_tablefield s = { sizeof s, 1, page_dc(p), page_dc(p), cells[i], 0, k, cells[i] };
			if (on[i] && ++k)
				notify(j, p, CMND_TABLEFIELD, &s);
		}
		if (n == j->fields.n)	/* unless a callback redefined the fields */
			userobjs(j, p, &j->fields, cells, NULL);
		llx_cells(j, p, line);
	}
	free(cells);
	free(on);
	p->lines++;
	p->nline++;
	p->busy--;
	return settle(p, p->state == PRINTING ? ll_db_fields(j) : 0);
}

int32_t LlPrintFieldsEnd(int32_t hLlJob)
{
	ll_job *j;
	int r = 0, db;
	struct ll_prn *p = printing(hLlJob, &j, &r);
	if (!p || p->state == ABORTED)
		return p ? 0 : r;
	p->busy++;
	if (!p->inpage && !p->page)
		r = failed(p, page_begin(j, p));
	db = r ? 0 : ll_db_fields_end(j);	/* data binding: each call ends a table */
	if (!r && (!p->tableend || db) && p->out && !p->skip && !p->tablehidden)
		fputs("--- End of table ---\n", p->out);
	p->tableend = 1;
	p->busy--;
	return settle(p, r ? r : db == LL_WRN_TABLECHANGE ? db : 0);
}

int32_t LlPrintEnd(int32_t hLlJob, int32_t nPages)
{
	ll_job *j;
	int r = 0;
	struct ll_prn *p = printing(hLlJob, &j, &r);
	if (!p)
		return r;
	if (p->busy) {		/* ended from within a notification: as an abort */
		p->state = ABORTED;
		return 0;
	}
	if (p->state == PRINTING) {
		p->busy++;
		if (!p->out)
			r = failed(p, open_out(j, p));
		page_end(j, p);
		p->busy--;
		if (p->state == PRINTING)
			close_out(p, "End of job");
	}
	close_out(p, "Aborted");	/* aborted from within the last notifications */
	finish(p);
	ll_print_project(j, p->type, NULL);
	return r;
}

int32_t LlPrintAbort(int32_t hLlJob)
{
	int r;
	struct ll_prn *p = printing(hLlJob, NULL, &r);
	if (!p)
		return r;
	p->state = ABORTED;
	settle(p, 0);
	return 0;
}

/* a new sub-report in the same output: page numbers start again */
int32_t LlPrintResetProjectState(int32_t hLlJob)
{
	ll_job *j;
	int r;
	struct ll_prn *p = printing(hLlJob, &j, &r);
	if (!p || p->state == ABORTED)
		return p ? 0 : r;
	p->busy++;
	page_end(j, p);
	p->busy--;
	p->page = p->lines = p->tableend = 0;
	set_prnopt(j, PRNOPT_PAGEINDEX, 0);
	return settle(p, 0);
}

int32_t LlPrintCheckLineFit(int32_t hLlJob)
{
	int r;
	struct ll_prn *p = printing(hLlJob, NULL, &r);
	return p ? !p->inpage || p->lines < LINES : r;
}

int32_t LlPrintGetCurrentPage(int32_t hLlJob)
{
	int r;
	struct ll_prn *p = printing(hLlJob, NULL, &r);
	return p ? p->page : r;
}

/* a list's table lines, a label's or card's cells */
int32_t LlPrintGetItemsPerPage(int32_t hLlJob)
{
	int r;
	struct ll_prn *p = printing(hLlJob, NULL, &r);
	return p ? (p->type == 2 ? LINES : sheet(p, 0, NULL)) : r;
}

int32_t LlPrintGetItemsPerTable(int32_t hLlJob)
{
	return LlPrintGetItemsPerPage(hLlJob);
}

int32_t LlPrintGetRemainingItemsPerTableW(int32_t hLlJob, const uint16_t *pszField)
{
	int r;
	struct ll_prn *p = printing(hLlJob, NULL, &r);
	return p ? (p->inpage ? LINES - p->lines : LINES) : r;
}

/* the space left in lines, whatever the dimension */
int32_t LlPrintGetRemainingSpacePerTableW(int32_t hLlJob, const uint16_t *sFieldName,
	int32_t nDimension)
{
	return LlPrintGetRemainingItemsPerTableW(hLlJob, sFieldName);
}

/* no box is shown: the text is kept */
int32_t LlPrintSetBoxTextW(int32_t hLlJob, const uint16_t *szText, int32_t nPercentage)
{
	int r;
	struct ll_prn *p = printing(hLlJob, NULL, &r);
	uint16_t *s;
	if (!p)
		return r;
	if (!(s = ll_u16dup(szText)))
		return LL_ERR_NO_MEMORY;
	free(p->boxtext);
	p->boxtext = s;
	return 0;
}

int32_t LlPrintUpdateBox(int32_t hLlJob)
{
	int r;
	return printing(hLlJob, NULL, &r) ? 0 : r;
}

/* name "" switches all objects; a leading ':' is not part of the name */
int32_t LlPrintEnableObjectW(int32_t hLlJob, const uint16_t *pszObjectName, int32_t bEnable)
{
	int r, found = 0;
	struct ll_prn *p = printing(hLlJob, NULL, &r);
	ll_obj *objs;
	ll_item *it;
	if (!p)
		return r;
	if (pszObjectName && pszObjectName[0] == ':')
		pszObjectName++;
	if (!ll_u16len(pszObjectName)) {
		p->alloff = !bEnable;
		ll_list_clear(&p->off);
		return 0;
	}
	objs = objects(p);
	for (int i = 0; i < ll_obj_count(objs) && !found; i++)
		found = !ll_u16cmp(ll_obj_prop(ll_obj_item(objs, i), "Name"), pszObjectName, 0);
	if (!found)
		return LL_ERR_UNKNOWNOBJECT;
	if (!(it = ll_name(&p->off, pszObjectName, 0, 1)))
		return LL_ERR_NO_MEMORY;
	it->num = !bEnable;
	return 0;
}

int32_t LlPrintResetObjectStates(int32_t hLlJob)
{
	int r;
	struct ll_prn *p = printing(hLlJob, NULL, &r);
	if (!p)
		return r;
	p->alloff = 0;
	ll_list_clear(&p->off);
	return 0;
}

/* counted while printing; the component also declares rows when it defines chart fields for
 * the designer, which is no error */
int32_t LlPrintDeclareChartRow(int32_t hLlJob, int32_t nFlags)
{
	int r;
	struct ll_prn *p = printing(hLlJob, NULL, &r);
	if (p)
		p->chartrows++;
	return r == LL_ERR_BAD_JOBHANDLE ? r : 0;
}

/* the project's chart objects */
int32_t LlPrintGetChartObjectCount(int32_t hLlJob, int32_t nType)
{
	int r, n = 0;
	struct ll_prn *p = printing(hLlJob, NULL, &r);
	ll_obj *objs = p ? objects(p) : NULL;
	for (int i = 0; i < ll_obj_count(objs); i++)
		n += is(ll_obj_type(ll_obj_item(objs, i)), "Chart");
	return p ? n : r;
}

int32_t LlPrintGetPrinterInfoW(int32_t hLlJob, uint16_t *pszPrn, int32_t nPrnLen,
	uint16_t *pszPort, int32_t nPortLen)
{
	int r, r2;
	struct ll_prn *p = printing(hLlJob, NULL, &r);
	char *port = p ? ll_printer_file(p->base) : NULL;
	if (!p)
		return r;
	r = ll_strout8(pszPrn, nPrnLen, p->printer);
	r2 = port ? ll_strout8(pszPort, nPortLen, port) : LL_ERR_NO_MEMORY;
	free(port);
	return r < 0 ? r : r2;
}

/* ---- table filters and columns ---- */

/* the item of type "Table" named name (NULL: the first) among the items of list and, depth
 * first, their "SubItems"; an item of another type named name (a report container) gives the
 * first table below it */
static const ll_obj *find_table(const ll_obj *list, const uint16_t *name)
{
	for (int i = 0; i < ll_obj_count(list); i++) {
		const ll_obj *o = ll_obj_item(list, i), *t;
		int named = !name || !ll_u16cmp(ll_obj_prop(o, "Name"), name, 0);
		if (named && is(ll_obj_type(o), "Table"))
			return o;
		if ((t = find_table(ll_obj_named(o, "SubItems"), named ? NULL : name)))
			return t;
	}
	return NULL;
}

/* the filter (the DOM's property "Filter" of a table item) of the current table: while
 * printing the table the data binding prints (db.c), else the print's first table; outside a
 * print the first table of the project open by LlProjectOpen; "" when there is none */
static const uint16_t *filter(ll_job *j)
{
	struct ll_prn *p = j->prn && j->prn->state != IDLE ? j->prn : NULL;
	const ll_obj *t = p ? ll_db_table(j) : NULL;
	if (!t)
		t = find_table(p ? objects(p) : ll_obj_named(j->project, "Objects"), NULL);
	return t && ll_obj_prop(t, "Filter") ? ll_obj_prop(t, "Filter") : empty;
}

int32_t LlPrintGetFilterExpressionW(int32_t hLlJob, uint16_t *pszBuffer, int32_t nBufSize)
{
	ll_job *j = ll_job_get(hLlJob);
	return j ? ll_strout(pszBuffer, nBufSize, filter(j)) : LL_ERR_BAD_JOBHANDLE;
}

/* the filter over the variables and current fields: 1 when it is True (or empty), 0 when it is
 * anything else, the expression error (LL_ERR_EXPRESSION) when it cannot be evaluated */
int32_t LlPrintWillMatchFilter(int32_t hLlJob)
{
	ll_job *j = ll_job_get(hLlJob);
	uint16_t *v = NULL;
	int type = 0, r;
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	if (!ll_u16len(filter(j)))
		return 1;
	r = ll_expr_eval(j, filter(j), 1, 0, &v, &type);
	r = r ? r : type == 4 && is(v, "True");	/* LL_EXPRTYPE_BOOL */
	free(v);
	return r;
}

/* did the last LlPrintFields record match (1 before the first) */
int32_t LlPrintDidMatchFilter(int32_t hLlJob)
{
	ll_job *j = ll_job_get(hLlJob);
	return !j ? LL_ERR_BAD_JOBHANDLE : !j->prn || !j->prn->nomatch;
}

/* a column's LL_ field type, by its field's type: Text, Barcode, Drawing, RTFText, the HTML
 * object; charts and other designer objects (LLX:) are LL_LLXOBJECT */
static int32_t field_type(const ll_obj *f)
{
	static const struct { const char *type; int32_t ll; } map[] = { { "Text", LL_TEXT },
		{ "Barcode", 0x40000000 }, { "Drawing", 0x20000000 }, { "RTFText", 0x01000000 },
		{ "LLX:LlHTMLObject", 0x00800000 } };
	for (size_t i = 0; i < sizeof map / sizeof *map; i++)
		if (is(ll_obj_type(f), map[i].type))
			return map[i].ll;
	return 0x00100000;
}

/* column nCol of the first data line of the print's table item named pszObjectName: its
 * field's type, its left edge from the table's left (the Widths of the fields before it added
 * up) and its field's Width (in the project's units, as the DOM sets it; 0 where it is no
 * number); answers the line's number of columns */
int32_t LlPrintGetColumnInfoW(int32_t hLlJob, const uint16_t *pszObjectName, int32_t nCol,
	void *pCol)
{
	struct { int32_t nSize, nType, nLeft, nWidth; } *c = pCol;	/* LlColumn */
	int r;
	struct ll_prn *p = printing(hLlJob, NULL, &r);
	const ll_obj *t = p && ll_u16len(pszObjectName) ? find_table(objects(p), pszObjectName)
		: NULL;
	const ll_obj *f = ll_obj_named(ll_obj_item(ll_obj_named(ll_obj_named(t, "Lines"), "Data"),
		0), "Fields");
	int32_t w = 0;
	if (!t)
		return p ? LL_ERR_UNKNOWNOBJECT : r;
	if (!c || nCol < 0 || nCol >= ll_obj_count(f))
		return LL_ERR_PARAMETER;
	c->nLeft = 0;
	for (int i = 0; i <= nCol; i++) {
		c->nLeft += w;
		if (!number(ll_obj_prop(ll_obj_item(f, i), "Width"), &w))
			w = 0;
	}
	c->nSize = sizeof *c;
	c->nType = field_type(ll_obj_item(f, nCol));
	c->nWidth = w;
	return ll_obj_count(f);
}

/* ---- preview and viewer: no window is shown ---- */

int32_t LlPreviewSetTempPathW(int32_t hLlJob, const uint16_t *pszPath)
{
	ll_job *j = ll_job_get(hLlJob);
	struct ll_prn *p = j ? prn(j) : NULL;
	uint16_t *s;
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	if (!p || !(s = ll_u16dup(pszPath)))
		return LL_ERR_NO_MEMORY;
	free(p->temppath);
	p->temppath = s;
	return 0;
}

static int preview_check_or_delete(int32_t job, const uint16_t *proj, const uint16_t *path, int del)
{
	ll_job *j = ll_job_get(job);
	char *file;
	struct stat st;
	int r;
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	if (!(file = preview_file(j->prn, proj, path)))
		return LL_ERR_NO_MEMORY;
	r = del ? (unlink(file), 0) : stat(file, &st) ? LL_ERR_NO_PREVIEWFILES : 0;
	free(file);
	return r;
}

int32_t LlPreviewDeleteFilesW(int32_t hLlJob, const uint16_t *pszObjName,
	const uint16_t *pszPath) { return preview_check_or_delete(hLlJob, pszObjName, pszPath, 1); }
int32_t LlPreviewDisplayW(int32_t hLlJob, const uint16_t *pszObjName, const uint16_t *pszPath,
	intptr_t Wnd) { return preview_check_or_delete(hLlJob, pszObjName, pszPath, 0); }
int32_t LlPreviewDisplayExW(int32_t hLlJob, const uint16_t *pszObjName, const uint16_t *pszPath,
	intptr_t Wnd, int32_t nOptions, int32_t pOptions) { return preview_check_or_delete(hLlJob,
	pszObjName, pszPath, 0); }
int32_t LlAssociatePreviewControl(int32_t hLlJob, intptr_t hWndControl,
	int32_t nFlags) { return ll_job_get(hLlJob) ? 0 : LL_ERR_BAD_JOBHANDLE; }
