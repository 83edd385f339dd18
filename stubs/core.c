/* Stand-in for the List & Label 14 engine (cull14/culs14/cmll14), not the engine itself.
 * Core: shared helpers, jobs, options, variables and fields, error texts, debug output,
 * the notification callback, and the Win32 calls the managed code imports. */
#include "ll14stub.h"

#include <dlfcn.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* guards the job table and the handle registries */
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* ---- UTF-16 strings ---- */

static const uint16_t empty[1];

size_t ll_u16len(const uint16_t *s)
{
	size_t n = 0;
	if (s)
		while (s[n])
			n++;
	return n;
}

uint16_t *ll_u16dup(const uint16_t *s)
{
	size_t n = ll_u16len(s);
	uint16_t *d = malloc((n + 1) * sizeof *d);
	if (d) {
		if (n)
			memcpy(d, s, n * sizeof *d);
		d[n] = 0;
	}
	return d;
}

static uint16_t fold(uint16_t c)
{
	if ((c >= 'A' && c <= 'Z') || (c >= 0xC0 && c <= 0xDE && c != 0xD7)
	    || (c >= 0x391 && c <= 0x3AB && c != 0x3A2) || (c >= 0x410 && c <= 0x42F))
		return c + 0x20;
	if (c >= 0x400 && c <= 0x40F)
		return c + 0x50;
	return c;
}

int ll_u16cmp(const uint16_t *a, const uint16_t *b, int cs)
{
	a = a ? a : empty;
	b = b ? b : empty;
	for (;; a++, b++) {
		uint16_t x = cs ? *a : fold(*a), y = cs ? *b : fold(*b);
		if (x != y)
			return x < y ? -1 : 1;
		if (!x)
			return 0;
	}
}

int ll_strout(uint16_t *buf, int32_t size, const uint16_t *s)
{
	size_t len = ll_u16len(s), n = len;
	if (!buf || size <= 0)
		return (int)len + 1;
	if (n >= (size_t)size) {
		n = size - 1;
		if (n && (s[n - 1] & 0xFC00) == 0xD800)	/* keep surrogate pairs whole */
			n--;
	}
	if (n)
		memcpy(buf, s, n * sizeof *buf);
	buf[n] = 0;
	return n < len ? LL_ERR_BUFFERTOOSMALL : 0;
}

int ll_strout8(uint16_t *buf, int32_t size, const char *utf8)
{
	uint16_t *s = ll_from_utf8(utf8);
	int r = s ? ll_strout(buf, size, s) : LL_ERR_NO_MEMORY;
	free(s);
	return r;
}

char *ll_to_utf8(const uint16_t *s)
{
	size_t n = ll_u16len(s), i;
	char *d = malloc(n * 3 + 1), *p = d;
	if (!d)
		return NULL;
	for (i = 0; i < n; i++) {
		uint32_t c = s[i];
		if ((c & 0xFC00) == 0xD800 && (s[i + 1] & 0xFC00) == 0xDC00)
			c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
		if (c < 0x80) {
			*p++ = (char)c;
		} else if (c < 0x800) {
			*p++ = (char)(0xC0 | c >> 6);
			*p++ = (char)(0x80 | (c & 0x3F));
		} else if (c < 0x10000) {
			*p++ = (char)(0xE0 | c >> 12);
			*p++ = (char)(0x80 | (c >> 6 & 0x3F));
			*p++ = (char)(0x80 | (c & 0x3F));
		} else {
			*p++ = (char)(0xF0 | c >> 18);
			*p++ = (char)(0x80 | (c >> 12 & 0x3F));
			*p++ = (char)(0x80 | (c >> 6 & 0x3F));
			*p++ = (char)(0x80 | (c & 0x3F));
		}
	}
	*p = 0;
	return d;
}

char *ll_cat3(const char *a, const char *b, const char *c)
{
	size_t la = strlen(a), lb = strlen(b), lc = strlen(c);
	char *s = malloc(la + lb + lc + 1);
	if (s) {
		memcpy(s, a, la);
		memcpy(s + la, b, lb);
		memcpy(s + la + lb, c, lc + 1);
	}
	return s;
}

uint16_t *ll_from_utf8(const char *s)
{
	const unsigned char *p = (const unsigned char *)(s ? s : "");
	uint16_t *d = malloc((strlen((const char *)p) + 1) * sizeof *d), *q = d;
	if (!d)
		return NULL;
	while (*p) {
		uint32_t c = *p++;
		int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
		if (more)
			c &= 0x3F >> more;
		for (; more && (*p & 0xC0) == 0x80; more--)
			c = c << 6 | (*p++ & 0x3F);
		if (c >= 0x10000) {
			*q++ = (uint16_t)(0xD800 + ((c - 0x10000) >> 10));
			*q++ = (uint16_t)(0xDC00 + (c & 0x3FF));
		} else {
			*q++ = (uint16_t)c;
		}
	}
	*q = 0;
	return d;
}

/* ---- lists ---- */

static ll_item *append(ll_list *l)
{
	if (l->n == l->cap) {
		int cap = l->cap ? l->cap * 2 : 16;
		ll_item *v = realloc(l->v, cap * sizeof *v);
		if (!v)
			return NULL;
		l->v = v;
		l->cap = cap;
	}
	memset(&l->v[l->n], 0, sizeof *l->v);
	return &l->v[l->n++];
}

ll_item *ll_key(ll_list *l, int32_t key, int add)
{
	ll_item *it;
	for (int i = 0; i < l->n; i++)
		if (!l->v[i].name && l->v[i].key == key)
			return &l->v[i];
	if (!add || !(it = append(l)))
		return NULL;
	it->key = key;
	return it;
}

ll_item *ll_name(ll_list *l, const uint16_t *name, int cs, int add)
{
	ll_item *it;
	for (int i = 0; i < l->n; i++)
		if (l->v[i].name && !ll_u16cmp(l->v[i].name, name, cs))
			return &l->v[i];
	if (!add || !(it = append(l)))
		return NULL;
	if (!(it->name = ll_u16dup(name))) {
		l->n--;
		return NULL;
	}
	return it;
}

int ll_setstr(ll_item *it, const uint16_t *s)
{
	uint16_t *d = it ? ll_u16dup(s) : NULL;
	if (!d)
		return LL_ERR_NO_MEMORY;
	free(it->str);
	it->str = d;
	return 0;
}

void ll_list_clear(ll_list *l)
{
	for (int i = 0; i < l->n; i++) {
		free(l->v[i].name);
		free(l->v[i].str);
	}
	free(l->v);
	memset(l, 0, sizeof *l);
}

static int set_num(ll_list *l, int32_t idx, int32_t value)
{
	ll_item *it = ll_key(l, idx, 1);
	if (!it)
		return LL_ERR_NO_MEMORY;
	it->num = value;
	return 0;
}

static int set_str(ll_list *l, int32_t idx, const uint16_t *value)
{
	return ll_setstr(ll_key(l, idx, 1), value);
}

/* ---- jobs ---- */

static ll_job **jobs;		/* jobs[h - 1] */
static int njobs;
static ll_job defaults;		/* job -1: option defaults only */

ll_job *ll_job_get(int32_t job)
{
	ll_job *j = NULL;
	pthread_mutex_lock(&lock);
	if (job >= 1 && job <= njobs)
		j = jobs[job - 1];
	pthread_mutex_unlock(&lock);
	return j;
}

/* the option store of a job, or of the defaults for -1 */
static ll_job *opt_job(int32_t job)
{
	return job == -1 ? &defaults : ll_job_get(job);
}

int32_t LlJobOpen(int32_t nLanguage)
{
	ll_job *j = calloc(1, sizeof *j);
	int h = 0;
	if (!j)
		return LL_ERR_NO_MEMORY;
	pthread_mutex_lock(&lock);
	while (h < njobs && jobs[h])
		h++;
	if (h == njobs) {
		ll_job **v = realloc(jobs, (njobs + 1) * sizeof *v);
		if (v) {
			jobs = v;
			jobs[njobs++] = NULL;
		}
	}
	if (h < njobs)
		jobs[h] = j;
	pthread_mutex_unlock(&lock);
	if (h == njobs) {
		free(j);
		return LL_ERR_NO_MEMORY;
	}
	j->handle = h + 1;
	set_num(&j->opt, LL_OPTION_LANGUAGE, nLanguage);
	return j->handle;
}

int32_t LlJobOpenLCID(int32_t nLCID)
{
	int32_t h = LlJobOpen(-1);
	if (h > 0)
		set_num(&ll_job_get(h)->opt, LL_OPTION_LCID, nLCID);
	return h;
}

void LlJobClose(int32_t hLlJob)
{
	ll_job *j = ll_job_get(hLlJob);
	if (!j)
		return;
	pthread_mutex_lock(&lock);
	jobs[hLlJob - 1] = NULL;
	pthread_mutex_unlock(&lock);
	ll_list *lists[] = { &j->opt, &j->optstr, &j->prnopt, &j->prnoptstr, &j->vars,
		&j->fields, &j->chartfields, &j->sumvars, &j->uservars, &j->xparams,
		&j->projparams, &j->prnprojparams, &j->dsgoptstr, &j->exprs, &j->rtfs,
		&j->sortorders, &j->settings, &j->viewerprohibit };
	for (size_t i = 0; i < sizeof lists / sizeof *lists; i++)
		ll_list_clear(lists[i]);
	ll_project_close(j);
	ll_print_free(j);
	ll_designer_free(j);
	ll_db_free(j);
	free(j);
}

/* ---- options ---- */

int32_t ll_option(ll_job *j, int32_t idx)
{
	ll_item *it = ll_key(&j->opt, idx, 0);
	if (!it && j != &defaults)
		it = ll_key(&defaults.opt, idx, 0);
	return it ? it->num : 0;
}

const uint16_t *ll_option_str(ll_job *j, int32_t idx)
{
	ll_item *it = ll_key(&j->optstr, idx, 0);
	if (!it && j != &defaults)
		it = ll_key(&defaults.optstr, idx, 0);
	return it ? it->str : empty;
}

/* the value is pointer-sized (LlOption.LLXInterface is an interface pointer): num holds it as an
 * int, handle whole */
int32_t LlSetOption(int32_t hLlJob, int32_t nMode, intptr_t nValue)
{
	ll_job *j = opt_job(hLlJob);
	int r = j ? set_num(&j->opt, nMode, (int32_t)nValue) : LL_ERR_BAD_JOBHANDLE;
	if (!r)
		ll_key(&j->opt, nMode, 0)->handle = nValue;
	return r;
}

int32_t LlGetOption(int32_t hLlJob, int32_t nMode)
{
	ll_job *j = opt_job(hLlJob);
	return j ? ll_option(j, nMode) : LL_ERR_BAD_JOBHANDLE;
}

#define LL_OPTIONSTR_LOGFILEPATH	43
static int32_t log_job = -1;	/* the job (or -1) whose LL_OPTIONSTR_LOGFILEPATH was set last */

int32_t LlSetOptionStringW(int32_t hLlJob, int32_t nIndex, const uint16_t *pszBuffer)
{
	ll_job *j = opt_job(hLlJob);
	if (j && nIndex == LL_OPTIONSTR_LOGFILEPATH)
		log_job = hLlJob;
	return j ? set_str(&j->optstr, nIndex, pszBuffer) : LL_ERR_BAD_JOBHANDLE;
}

int32_t LlGetOptionStringW(int32_t hLlJob, int32_t nIndex, uint16_t *pszBuffer, int32_t nBufSize)
{
	ll_job *j = opt_job(hLlJob);
	return j ? ll_strout(pszBuffer, nBufSize, ll_option_str(j, nIndex)) : LL_ERR_BAD_JOBHANDLE;
}

int32_t LlPrintSetOption(int32_t hLlJob, int32_t nIndex, int32_t nValue)
{
	ll_job *j = opt_job(hLlJob);
	return j ? set_num(&j->prnopt, nIndex, nValue) : LL_ERR_BAD_JOBHANDLE;
}

int32_t LlPrintGetOption(int32_t hLlJob, int32_t nIndex)
{
	ll_job *j = opt_job(hLlJob);
	ll_item *it = j ? ll_key(&j->prnopt, nIndex, 0) : NULL;
	return j ? (it ? it->num : 0) : LL_ERR_BAD_JOBHANDLE;
}

int32_t LlPrintSetOptionStringW(int32_t hLlJob, int32_t nIndex, const uint16_t *pszBuffer)
{
	ll_job *j = opt_job(hLlJob);
	return j ? set_str(&j->prnoptstr, nIndex, pszBuffer) : LL_ERR_BAD_JOBHANDLE;
}

int32_t LlPrintGetOptionStringW(int32_t hLlJob, int32_t nIndex, uint16_t *pszBuffer,
	int32_t nBufSize)
{
	ll_job *j = opt_job(hLlJob);
	ll_item *it = j ? ll_key(&j->prnoptstr, nIndex, 0) : NULL;
	return j ? ll_strout(pszBuffer, nBufSize, it ? it->str : empty) : LL_ERR_BAD_JOBHANDLE;
}

static int dlgbox_mode;

void LlSetDlgboxMode(int32_t nMode)
{
	dlgbox_mode = nMode;
}

int32_t LlGetDlgboxMode(void)
{
	return dlgbox_mode;
}

/* ---- debug ---- */

static int debug, ls_debug;	/* ls_debug: for the mail part (culs14) */

void LlSetDebug(int32_t nOnOff)
{
	debug = nOnOff;
}

int32_t LsSetDebug(int32_t nEnable)
{
	ls_debug = nEnable;
	return 0;
}

#define LL_DEBUG_CMBTLL_LOGTOFILE	64

/* to stderr; with LL_DEBUG_CMBTLL_LOGTOFILE also appended to the file that the log file
 * path option names (of the job it was set for last) */
void LlDebugOutputW(int32_t nIndent, const uint16_t *pszText)
{
	char *s, *path = NULL;
	ll_job *j = opt_job(log_job);
	FILE *f;
	if (!debug || !(s = ll_to_utf8(pszText)))
		return;
	fprintf(stderr, "%*s%s\n", nIndent > 0 ? 2 * nIndent : 0, "", s);
	if (debug & LL_DEBUG_CMBTLL_LOGTOFILE)
		path = ll_to_utf8(ll_option_str(j ? j : &defaults, LL_OPTIONSTR_LOGFILEPATH));
	if (path && *path && (f = fopen(path, "a"))) {
		fprintf(f, "%*s%s\n", nIndent > 0 ? 2 * nIndent : 0, "", s);
		fclose(f);
	}
	free(path);
	free(s);
}

int32_t LlGetVersion(int32_t nCmd)
{
	return nCmd == 1 ? 14 : 0;	/* LL_VERSION_MAJOR 14; LL_VERSION_MINOR 0 */
}

/* ---- notification callback ---- */

int32_t LlSetNotificationCallback(int32_t hLlJob, ll_callback callback)
{
	ll_job *j = ll_job_get(hLlJob);
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	j->callback = callback;
	return 0;
}

int ll_notify(int32_t job, int msg, intptr_t lparam)
{
	ll_job *j = ll_job_get(job);
	if (!j || !j->callback)
		return 0;
	return j->callback(msg, lparam, ll_option(j, LL_OPTION_CALLBACKPARAMETER));
}

/* ---- variables, fields, chart fields, sum and user variables ---- */

static int vars_case_sensitive(ll_job *j)
{
	return ll_option(j, LL_OPTION_VARSCASESENSITIVE) != 0;
}

/* define or redefine (in place) an entry of list l of job j */
static int define(ll_job *j, ll_list *l, const uint16_t *name, const uint16_t *contents,
	int32_t type, intptr_t handle)
{
	ll_item *it;
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	if (!ll_u16len(name))
		return LL_ERR_PARAMETER;
	if (!(it = ll_name(l, name, vars_case_sensitive(j), 1)))
		return LL_ERR_NO_MEMORY;
	it->num = type;
	it->handle = handle;
	return ll_setstr(it, contents);
}

static ll_list gdi;	/* handles given to *ExtHandle: handle, num = type */

/* the contents are the handle's number as decimal text; GetObjectType learns the type */
static int define_handle(ll_job *j, ll_list *l, const uint16_t *name, intptr_t h, int32_t type)
{
	char text[24];
	uint16_t *contents;
	ll_item *it;
	int r;
	snprintf(text, sizeof text, "%lld", (long long)h);
	if (!(contents = ll_from_utf8(text)))
		return LL_ERR_NO_MEMORY;
	r = define(j, l, name, contents, type, h);
	free(contents);
	if (r)
		return r;
	pthread_mutex_lock(&lock);
	for (it = gdi.v; it < gdi.v + gdi.n && it->handle != h; it++)
		;
	if (it == gdi.v + gdi.n && !(it = append(&gdi))) {
		r = LL_ERR_NO_MEMORY;
	} else {
		it->handle = h;
		it->num = type;
	}
	pthread_mutex_unlock(&lock);
	return r;
}

void LlDefineVariableStart(int32_t hLlJob)
{
	ll_job *j = ll_job_get(hLlJob);
	if (j)
		ll_list_clear(&j->vars);
}

int32_t LlDefineVariableW(int32_t hLlJob, const uint16_t *VarName, const uint16_t *Contents)
{
	ll_job *j = ll_job_get(hLlJob);
	return define(j, j ? &j->vars : NULL, VarName, Contents, LL_TEXT, 0);
}

int32_t LlDefineVariableExtW(int32_t hLlJob, const uint16_t *VarName, const uint16_t *Contents,
	int32_t lPara, int32_t lpPtr)
{
	ll_job *j = ll_job_get(hLlJob);
	return define(j, j ? &j->vars : NULL, VarName, Contents, lPara, 0);
}

int32_t LlDefineVariableExtHandleW(int32_t hLlJob, const uint16_t *VarName, intptr_t hContents,
	int32_t lPara, int32_t lpPtr)
{
	ll_job *j = ll_job_get(hLlJob);
	return define_handle(j, j ? &j->vars : NULL, VarName, hContents, lPara);
}

void LlDefineFieldStart(int32_t hLlJob)
{
	ll_job *j = ll_job_get(hLlJob);
	if (j)
		ll_list_clear(&j->fields);
}

int32_t LlDefineFieldW(int32_t hLlJob, const uint16_t *VarName, const uint16_t *Contents)
{
	ll_job *j = ll_job_get(hLlJob);
	return define(j, j ? &j->fields : NULL, VarName, Contents, LL_TEXT, 0);
}

int32_t LlDefineFieldExtW(int32_t hLlJob, const uint16_t *VarName, const uint16_t *Contents,
	int32_t lPara, int32_t lpPtr)
{
	ll_job *j = ll_job_get(hLlJob);
	return define(j, j ? &j->fields : NULL, VarName, Contents, lPara, 0);
}

int32_t LlDefineFieldExtHandleW(int32_t hLlJob, const uint16_t *VarName, intptr_t hContents,
	int32_t lPara, int32_t lpPtr)
{
	ll_job *j = ll_job_get(hLlJob);
	return define_handle(j, j ? &j->fields : NULL, VarName, hContents, lPara);
}

void LlDefineChartFieldStart(int32_t hLlJob)
{
	ll_job *j = ll_job_get(hLlJob);
	if (j)
		ll_list_clear(&j->chartfields);
}

int32_t LlDefineChartFieldExtW(int32_t hLlJob, const uint16_t *VarName, const uint16_t *pszContents,
	int32_t lPara, int32_t lpPtr)
{
	ll_job *j = ll_job_get(hLlJob);
	return define(j, j ? &j->chartfields : NULL, VarName, pszContents, lPara, 0);
}

int32_t LlDefineSumVariableW(int32_t hLlJob, const uint16_t *VarName, const uint16_t *Contents)
{
	ll_job *j = ll_job_get(hLlJob);
	return define(j, j ? &j->sumvars : NULL, VarName, Contents, LL_NUMERIC, 0);
}

/* the named entry of list l of job j; NULL with *err = the code to answer */
static ll_item *lookup(ll_job *j, ll_list *l, const uint16_t *name, int unknown, int *err)
{
	*err = j ? unknown : LL_ERR_BAD_JOBHANDLE;
	return j ? ll_name(l, name, vars_case_sensitive(j), 0) : NULL;
}

static int contents(ll_job *j, ll_list *l, const uint16_t *name, int unknown, uint16_t *buf,
	int32_t size)
{
	int err;
	ll_item *it = lookup(j, l, name, unknown, &err);
	return it ? ll_strout(buf, size, it->str) : err;
}

int32_t LlGetVariableContentsW(int32_t hLlJob, const uint16_t *pszName, uint16_t *pszBuffer,
	int32_t nBufSize)
{
	ll_job *j = ll_job_get(hLlJob);
	return contents(j, j ? &j->vars : NULL, pszName, LL_ERR_UNKNOWNVARIABLE, pszBuffer,
		nBufSize);
}

int32_t LlGetFieldContentsW(int32_t hLlJob, const uint16_t *pszName, uint16_t *pszBuffer,
	int32_t nBufSize)
{
	ll_job *j = ll_job_get(hLlJob);
	return contents(j, j ? &j->fields : NULL, pszName, LL_ERR_UNKNOWNFIELD, pszBuffer,
		nBufSize);
}

int32_t LlGetChartFieldContentsW(int32_t hLlJob, const uint16_t *pszName, uint16_t *pszBuffer,
	int32_t nBufSize)
{
	ll_job *j = ll_job_get(hLlJob);
	return contents(j, j ? &j->chartfields : NULL, pszName, LL_ERR_UNKNOWNFIELD, pszBuffer,
		nBufSize);
}

/* sum and user variables of the printed project are filled by the print (print.c) */
int32_t LlGetSumVariableContentsW(int32_t hLlJob, const uint16_t *pszName, uint16_t *pszBuffer,
	int32_t nBufSize)
{
	ll_job *j = ll_job_get(hLlJob);
	return contents(j, j ? &j->sumvars : NULL, pszName, LL_ERR_UNKNOWNVARIABLE, pszBuffer,
		nBufSize);
}

int32_t LlGetUserVariableContentsW(int32_t hLlJob, const uint16_t *pszName, uint16_t *pszBuffer,
	int32_t nBufSize)
{
	ll_job *j = ll_job_get(hLlJob);
	return contents(j, j ? &j->uservars : NULL, pszName, LL_ERR_UNKNOWNVARIABLE, pszBuffer,
		nBufSize);
}

int32_t LlGetVariableTypeW(int32_t hLlJob, const uint16_t *pszName)
{
	ll_job *j = ll_job_get(hLlJob);
	int err;
	ll_item *it = lookup(j, j ? &j->vars : NULL, pszName, LL_ERR_UNKNOWNVARIABLE, &err);
	return it ? it->num : err;
}

int32_t LlGetFieldTypeW(int32_t hLlJob, const uint16_t *pszName)
{
	ll_job *j = ll_job_get(hLlJob);
	int err;
	ll_item *it = lookup(j, j ? &j->fields : NULL, pszName, LL_ERR_UNKNOWNFIELD, &err);
	return it ? it->num : err;
}

/* Enumeration of variables (list 1), fields (2) and chart fields (3): a position is
 * list << 24 | (index + 1), 0 past the end. An entry matches the flags when they are 0
 * or share a type bit (LL_TYPEMASK) with its type. */
static ll_list *enum_list(ll_job *j, int which)
{
	if (!j)
		return NULL;
	return which == 1 ? &j->vars : which == 2 ? &j->fields
	     : which == 3 ? &j->chartfields : NULL;
}

static int32_t enum_from(int32_t job, int which, int index, int32_t flags)
{
	ll_list *l = enum_list(ll_job_get(job), which);
	for (; l && index < l->n; index++)
		if (!flags || (l->v[index].num & flags & LL_TYPEMASK))
			return which << 24 | (index + 1);
	return 0;
}

int32_t LlEnumGetFirstVar(int32_t hLlJob, int32_t nFlags)
{
	return enum_from(hLlJob, 1, 0, nFlags);
}

int32_t LlEnumGetFirstField(int32_t hLlJob, int32_t nFlags)
{
	return enum_from(hLlJob, 2, 0, nFlags);
}

int32_t LlEnumGetFirstChartField(int32_t hLlJob, int32_t flags)
{
	return enum_from(hLlJob, 3, 0, flags);
}

int32_t LlEnumGetNextEntry(int32_t hLlJob, int32_t nPos, int32_t nFlags)
{
	return enum_from(hLlJob, nPos >> 24, nPos & 0xFFFFFF, nFlags);
}

int32_t LlEnumGetEntryW(int32_t hLlJob, int32_t nPos, uint16_t *pszNameBuf, int32_t nNameBufSize,
	uint16_t *pszContBuf, int32_t nContBufSize, int32_t *pHandle, int32_t *pType)
{
	ll_job *j = ll_job_get(hLlJob);
	ll_list *l = enum_list(j, nPos >> 24);
	int index = (nPos & 0xFFFFFF) - 1, r1, r2;
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	if (!l || index < 0 || index >= l->n)
		return LL_ERR_PARAMETER;
	r1 = ll_strout(pszNameBuf, nNameBufSize, l->v[index].name);
	r2 = ll_strout(pszContBuf, nContBufSize, l->v[index].str);
	if (pHandle)
		*pHandle = 0;	/* a 32-bit int cannot carry the handle */
	if (pType)
		*pType = l->v[index].num;
	return r1 == LL_ERR_BUFFERTOOSMALL || r2 == LL_ERR_BUFFERTOOSMALL
	     ? LL_ERR_BUFFERTOOSMALL : 0;
}

/* ---- error texts ---- */

static const struct { int code; const char *text; } errtexts[] = {
	{ -1, "invalid job handle" },				/* LL_ERR_BAD_JOBHANDLE */
	{ -2, "a job is already active" },			/* LL_ERR_TASK_ACTIVE */
	{ -3, "invalid project type" },				/* LL_ERR_BAD_OBJECTTYPE,
		_BAD_PROJECTTYPE */
	{ -4, "a print job is running" },			/* LL_ERR_PRINTING_JOB */
	{ -5, "no status box" },				/* LL_ERR_NO_BOX */
	{ -6, "already printing" },				/* LL_ERR_ALREADY_PRINTING */
	{ -7, "printing has not been started" },		/* LL_ERR_NOT_YET_PRINTING */
	{ -10, "no project" },					/* LL_ERR_NO_PROJECT */
	{ -11, "no printer" },					/* LL_ERR_NO_PRINTER */
	{ -12, "error while printing" },			/* LL_ERR_PRINTING */
	{ -14, "needs Visual Basic" },				/* LL_ERR_NEEDS_VB */
	{ -15, "invalid printer" },				/* LL_ERR_BAD_PRINTER */
	{ -16, "not in preview mode" },				/* LL_ERR_NO_PREVIEWMODE */
	{ -17, "no preview files" },				/* LL_ERR_NO_PREVIEWFILES */
	{ -18, "invalid parameter" },				/* LL_ERR_PARAMETER */
	{ -19, "invalid expression" },				/* LL_ERR_BAD_EXPRESSION */
	{ -20, "invalid expression mode" },			/* LL_ERR_BAD_EXPRMODE */
	{ -21, "no table" },					/* LL_ERR_NO_TABLE */
	{ -22, "project file not found" },			/* LL_ERR_CFGNOTFOUND */
	{ -23, "error in expression" },				/* LL_ERR_EXPRESSION */
	{ -24, "invalid project file" },			/* LL_ERR_CFGBADFILE */
	{ -25, "invalid object name" },				/* LL_ERR_BADOBJNAME */
	{ -26, "no object" },					/* LL_ERR_NOOBJECT */
	{ -27, "unknown object" },				/* LL_ERR_UNKNOWNOBJECT */
	{ -28, "no table object" },				/* LL_ERR_NO_TABLEOBJECT */
	{ -29, "no object in the project" },			/* LL_ERR_NO_OBJECT */
	{ -30, "no text object" },				/* LL_ERR_NO_TEXTOBJECT */
	{ -31, "unknown error" },				/* LL_ERR_UNKNOWN */
	{ -32, "invalid mode" },				/* LL_ERR_BAD_MODE */
	{ -33, "invalid project file mode" },			/* LL_ERR_CFGBADMODE */
	{ -34, "allowed with one table only" },			/* LL_ERR_ONLYWITHONETABLE */
	{ -35, "unknown variable" },				/* LL_ERR_UNKNOWNVARIABLE */
	{ -36, "unknown field" },				/* LL_ERR_UNKNOWNFIELD */
	{ -37, "unknown sort order" },				/* LL_ERR_UNKNOWNSORTORDER */
	{ -38, "no printer configuration" },			/* LL_ERR_NOPRINTERCFG */
	{ -39, "cannot save the printer configuration" },	/* LL_ERR_SAVEPRINTERCFG */
	{ -40, "reserved error" },				/* LL_ERR_RESERVED */
	{ -41, "no valid pages" },				/* LL_ERR_NOVALIDPAGES */
	{ -42, "not in host printer mode" },		/* LL_ERR_NOTINHOSTPRINTERMODE */
	{ -43, "not finished" },				/* LL_ERR_NOTFINISHED */
	{ -44, "buffer too small" },				/* LL_ERR_BUFFERTOOSMALL */
	{ -45, "invalid code page" },				/* LL_ERR_BADCODEPAGE */
	{ -46, "cannot create a temporary file" },		/* LL_ERR_CANNOTCREATETEMPFILE */
	{ -47, "no output destination" },			/* LL_ERR_NODESTINATION */
	{ -48, "no chart" },					/* LL_ERR_NOCHART */
	{ -56, "unknown property" },				/* LL_ERR_UNKNOWNPROPERTY */
	{ -57, "invalid operation" },				/* LL_ERR_INVALIDOPERATION */
	{ -58, "property already defined" },		/* LL_ERR_PROPERTY_ALREADY_DEFINED */
	{ -59, "project file already exists" },			/* LL_ERR_CFGFOUND */
	{ -60, "cannot save the project file" },		/* LL_ERR_SAVECFG */
	{ -99, "aborted by the user" },				/* LL_ERR_USER_ABORTED */
	{ -100, "wrong module versions" },			/* LL_ERR_BAD_DLLS */
	{ -101, "no language module" },				/* LL_ERR_NO_LANG_DLL */
	{ -102, "out of memory" },				/* LL_ERR_NO_MEMORY */
	{ -103, "available on Win32 only" },			/* LL_ERR_WIN32ONLY */
	{ -104, "exception in the engine" },			/* LL_ERR_EXCEPTION */
	{ -996, "table change" },				/* LL_WRN_TABLECHANGE */
	{ -998, "page full, repeat the data" },			/* LL_WRN_REPEAT_DATA */
	{ -1000, "not a storage file" },			/* LL_ERR_STG_NOSTORAGE */
	{ -1001, "bad storage version" },			/* LL_ERR_STG_BADVERSION */
	{ -1002, "storage read error" },			/* LL_ERR_STG_READ */
	{ -1003, "storage write error" },			/* LL_ERR_STG_WRITE */
	{ -1004, "unknown storage system" },			/* LL_ERR_STG_UNKNOWNSYSTEM */
	{ -1005, "bad storage handle" },			/* LL_ERR_STG_BADHANDLE */
	{ -1006, "at end of list" },				/* LL_ERR_STG_ENDOFLIST */
	{ -1007, "bad storage job" },				/* LL_ERR_STG_BADJOB */
	{ -1008, "access to the spooled file denied" },		/* LL_ERR_STG_ACCESSDENIED */
	{ -1009, "bad storage file" },				/* LL_ERR_STG_BADSTORAGE */
	{ -1010, "cannot retrieve the metafile" },		/* LL_ERR_STG_CANNOTGETMETAFILE */
};

int32_t LlGetErrortextW(int32_t nIndex, uint16_t *pszBuffer, int32_t nBufSize)
{
	char text[48];
	for (size_t i = 0; i < sizeof errtexts / sizeof *errtexts; i++)
		if (errtexts[i].code == nIndex)
			return ll_strout8(pszBuffer, nBufSize, errtexts[i].text);
	snprintf(text, sizeof text, "unknown error code %d", (int)nIndex);
	return ll_strout8(pszBuffer, nBufSize, text);
}

/* ---- Win32: kernel32, user32, msvcrt, gdi32 ---- */

intptr_t GetActiveWindow(void)
{
	return 0;
}

static uint32_t error_mode;

uint32_t SetErrorMode(uint32_t uMode)
{
	uint32_t old = error_mode;
	error_mode = uMode;
	return old;
}

static int32_t control_word = 0x9001F;	/* msvcrt's default */

int32_t _controlfp(int32_t n, int32_t mask)
{
	control_word = (control_word & ~mask) | (n & mask);
	return control_word;
}

/* LoadLibrary gives 1 for a module dlopen can load (it stays loaded), 0 otherwise */
int32_t LoadLibrary(const char *lpFileName)
{
	return lpFileName && dlopen(lpFileName, RTLD_LAZY | RTLD_LOCAL);
}

/* An HGLOBAL here is fixed memory from malloc (as Mono's Marshal.AllocHGlobal gives it): its
 * handle is its address, and locking it does nothing */
void *GlobalLock(intptr_t hGlobal)
{
	return (void *)hGlobal;
}

int32_t GlobalUnlock(intptr_t hGlobal)
{
	return 0;	/* not locked */
}

int32_t GlobalFree(intptr_t hGlobal)
{
	free((void *)hGlobal);
	return 0;
}

/* GDI: the handles given to *ExtHandle with a bitmap or enhanced-metafile type */
int32_t GetObjectType(intptr_t hgdiobj)
{
	int32_t type = 0;
	pthread_mutex_lock(&lock);
	for (ll_item *it = gdi.v; it < gdi.v + gdi.n; it++)
		if (it->handle == hgdiobj)
			type = it->num == LL_DRAWING_HBITMAP ? 7		/* OBJ_BITMAP */
			     : it->num == LL_DRAWING_HEMETA ? 13 : 0;	/* OBJ_ENHMETAFILE */
	pthread_mutex_unlock(&lock);
	return type;
}

static int32_t forget(intptr_t h)
{
	int32_t found = 0;
	pthread_mutex_lock(&lock);
	for (int i = 0; i < gdi.n; i++)
		if (gdi.v[i].handle == h) {
			gdi.v[i] = gdi.v[--gdi.n];
			found = 1;
			break;
		}
	pthread_mutex_unlock(&lock);
	return found;
}

int32_t DeleteObject(intptr_t hObject)
{
	return forget(hObject);
}

int32_t DeleteEnhMetaFile(intptr_t hMF)
{
	return forget(hMF);
}
