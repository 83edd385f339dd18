/* Stand-in for the List & Label 14 engine (cull14/culs14/cmll14), not the engine itself.
 * RTF objects: per job, handles from 1, each holding the text it was given.
 * LlRTFGetText gives the text as set, or with RTFGETTEXT_PLAIN (0x0001) its plain text: an RTF
 * text ("{\rtf...") loses its control words, its groups' braces and the groups that are no text
 * (font and colour tables, style sheet, info, pictures, \* destinations); \par and \line become
 * "\n", \tab a tab, \'hh (code page 1252) and \uN the characters they stand for. Unless
 * RTFGETTEXT_NO_VARIABLES (0x0100) is given, each «expression» in the text (between U+00AB and
 * U+00BB) is replaced by its value over the job's variables and fields (see expr.c), escaped
 * for RTF where the result is RTF; one that cannot be evaluated stays as written.
 * LlRTFDisplay draws that plain text, with its values, into the rectangle on the device context.
 * Editing and the clipboard need a window or a person: those calls check the object and leave it
 * as it is. */
#include "ll14stub.h"

#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define RTFGETTEXT_PLAIN	0x0001	/* LlRTFGetTextFlags */
#define RTFGETTEXT_NO_VARIABLES	0x0100

typedef struct {
	uint16_t *v;
	size_t n, cap;
	int nomem;
} text;

static void put(text *t, uint16_t c)
{
	if (t->n + 1 >= t->cap) {
		size_t cap = t->cap ? t->cap * 2 : 64;
		uint16_t *v = t->nomem ? NULL : realloc(t->v, cap * sizeof *v);
		if (!v) {
			t->nomem = 1;
			return;
		}
		t->v = v;
		t->cap = cap;
	}
	t->v[t->n++] = c;
	t->v[t->n] = 0;
}

static void put_n(text *t, const uint16_t *s, size_t n)
{
	while (n--)
		put(t, *s++);
}

static void put_ascii(text *t, const char *s)
{
	while (*s)
		put(t, (uint8_t)*s++);
}

static int starts(const uint16_t *s, const char *prefix)
{
	while (*prefix && *s == (uint8_t)*prefix)
		s++, prefix++;
	return !*prefix;
}

static int is_rtf(const uint16_t *s)
{
	return s && starts(s, "{\\rtf");
}

/* ---- plain text of an RTF text ---- */

static const uint16_t cp1252[32] = {
	0x20AC, 0x81, 0x201A, 0x0192, 0x201E, 0x2026, 0x2020, 0x2021,
	0x02C6, 0x2030, 0x0160, 0x2039, 0x0152, 0x8D, 0x017D, 0x8F,
	0x90, 0x2018, 0x2019, 0x201C, 0x201D, 0x2022, 0x2013, 0x2014,
	0x02DC, 0x2122, 0x0161, 0x203A, 0x0153, 0x9D, 0x017E, 0x0178
};

/* destinations whose contents are no text */
static const char *const hidden[] = { "fonttbl", "colortbl", "stylesheet", "info", "pict",
	"object", "header", "headerl", "headerr", "headerf", "footer", "footerl", "footerr",
	"footerf", "listtable", "listoverridetable", "rsidtbl", "generator", "xmlnstbl",
	"themedata", "colorschememapping", "latentstyles", "datastore", "filetbl", "revtbl",
	"fldinst", "bkmkstart", "bkmkend", "nonshppict" };

static const struct { const char *word; uint16_t c; } symbols[] = {
	{ "par", '\n' }, { "line", '\n' }, { "row", '\n' }, { "tab", '\t' }, { "cell", '\t' },
	{ "emdash", 0x2014 }, { "endash", 0x2013 }, { "bullet", 0x2022 }, { "lquote", 0x2018 },
	{ "rquote", 0x2019 }, { "ldblquote", 0x201C }, { "rdblquote", 0x201D },
	{ "emspace", ' ' }, { "enspace", ' ' }
};

static int hex(uint16_t c)
{
	return c >= '0' && c <= '9' ? c - '0' : (c | 0x20) >= 'a' && (c | 0x20) <= 'f'
	     ? (c | 0x20) - 'a' + 10 : -1;
}

typedef struct {
	text *out;
	int skip[64], uc[64];	/* per group: hidden, characters after \u to pass over */
	int depth, deeper;	/* deeper: groups past the stack, hidden as their parent */
	int fallback;		/* characters after \uN still to pass over */
} rtf;

static void emit(rtf *r, uint16_t c)
{
	if (r->fallback)
		r->fallback--;
	else if (!r->skip[r->depth])
		put(r->out, c);
}

/* a control word at s (after the backslash); gives the characters it takes */
static size_t control_word(rtf *r, const uint16_t *s)
{
	char word[33];
	size_t n = 0, i;
	long param = 0;
	int has_param = 0, neg = 0;
	while (((s[n] | 0x20) >= 'a' && (s[n] | 0x20) <= 'z') && n < sizeof word - 1) {
		word[n] = (char)s[n];
		n++;
	}
	word[n] = 0;
	if (s[n] == '-' && s[n + 1] >= '0' && s[n + 1] <= '9')
		neg = 1, n++;
	while (s[n] >= '0' && s[n] <= '9') {
		if (param < 1000000)
			param = param * 10 + (s[n] - '0');
		has_param = 1;
		n++;
	}
	if (neg)
		param = -param;
	if (s[n] == ' ')
		n++;
	if (!strcmp(word, "u") && has_param) {
		r->fallback = 0;
		emit(r, (uint16_t)(param < 0 ? param + 65536 : param));
		r->fallback = r->uc[r->depth];
		return n;
	}
	if (!strcmp(word, "uc") && has_param) {
		r->uc[r->depth] = param >= 0 ? (int)param : 1;
		return n;
	}
	for (i = 0; i < sizeof hidden / sizeof *hidden; i++)
		if (!strcmp(word, hidden[i]))
			r->skip[r->depth] = 1;
	for (i = 0; i < sizeof symbols / sizeof *symbols; i++)
		if (!strcmp(word, symbols[i].word))
			emit(r, symbols[i].c);
	return n;
}

static void rtf_plain(const uint16_t *s, text *out)
{
	rtf r;
	memset(&r, 0, sizeof r);
	r.out = out;
	r.uc[0] = 1;
	while (*s) {
		uint16_t c = *s++;
		if (c == '{') {
			if (r.deeper || r.depth + 1 == sizeof r.skip / sizeof *r.skip) {
				r.deeper++;
			} else {
				r.depth++;
				r.skip[r.depth] = r.skip[r.depth - 1];
				r.uc[r.depth] = r.uc[r.depth - 1];
			}
			r.fallback = 0;
		} else if (c == '}') {
			if (r.deeper)
				r.deeper--;
			else if (r.depth)
				r.depth--;
			r.fallback = 0;
		} else if (c == '\r' || c == '\n') {
			continue;
		} else if (c != '\\') {
			emit(&r, c);
		} else if (!*s) {
			break;
		} else if (*s == '\\' || *s == '{' || *s == '}') {
			emit(&r, *s++);
		} else if (*s == '\'' && hex(s[1]) >= 0 && hex(s[2]) >= 0) {
			c = (uint16_t)(hex(s[1]) * 16 + hex(s[2]));
			emit(&r, c >= 0x80 && c < 0xA0 ? cp1252[c - 0x80] : c);
			s += 3;
		} else if (*s == '*') {
			r.skip[r.depth] = 1;
			s++;
		} else if (*s == '~') {
			emit(&r, 0xA0);
			s++;
		} else if (*s == '_') {
			emit(&r, '-');
			s++;
		} else if (*s == '\r' || *s == '\n') {
			emit(&r, '\n');
			s++;
		} else if ((*s | 0x20) >= 'a' && (*s | 0x20) <= 'z') {
			s += control_word(&r, s);
		} else {
			s++;	/* other control symbols (\- \| \:) are no text */
		}
	}
}

/* ---- «expressions» ---- */

static void put_escaped(text *t, const uint16_t *s)
{
	for (; *s; s++) {
		if (*s == '\\' || *s == '{' || *s == '}') {
			put(t, '\\');
			put(t, *s);
		} else if (*s == '\n') {
			put_ascii(t, "\\line ");
		} else if (*s >= 0x80) {
			char num[16];	/* \uN with N signed, then '?' for readers without Unicode */
			snprintf(num, sizeof num, "\\u%d?", *s >= 0x8000 ? (int)*s - 65536 : (int)*s);
			put_ascii(t, num);
		} else if (*s != '\r') {
			put(t, *s);
		}
	}
}

static void expand(ll_job *j, const uint16_t *s, int escape, text *out)
{
	while (*s) {
		const uint16_t *end;
		uint16_t *expr, *value;
		int type, r;
		if (*s != 0xAB) {
			put(out, *s++);
			continue;
		}
		for (end = s + 1; *end && *end != 0xBB && *end != 0xAB; end++)
			;
		if (*end != 0xBB || !(expr = malloc((end - s) * sizeof *expr))) {
			put(out, *s++);
			continue;
		}
		memcpy(expr, s + 1, (end - s - 1) * sizeof *expr);
		expr[end - s - 1] = 0;
		r = ll_expr_eval(j, expr, 1, 0, &value, &type);
		free(expr);
		if (r == LL_ERR_NO_MEMORY)
			out->nomem = 1;
		if (!r) {
			if (escape)
				put_escaped(out, value);
			else
				put_n(out, value, ll_u16len(value));
			s = end + 1;
		} else {
			put(out, *s++);
		}
		free(value);
	}
}

/* the text LlRTFGetText gives: malloc'd, NULL when out of memory */
static uint16_t *get_text(ll_job *j, const uint16_t *s, int32_t flags)
{
	text base = { 0 }, out = { 0 };
	static const uint16_t none[1];
	s = s ? s : none;
	if (flags & RTFGETTEXT_PLAIN && is_rtf(s)) {
		rtf_plain(s, &base);
		s = base.v ? base.v : none;
	}
	if (!(flags & RTFGETTEXT_NO_VARIABLES))
		expand(j, s, !(flags & RTFGETTEXT_PLAIN) && is_rtf(s), &out);
	else
		put_n(&out, s, ll_u16len(s));
	free(base.v);
	if (base.nomem || out.nomem) {
		free(out.v);
		return NULL;
	}
	return out.v ? out.v : ll_u16dup(NULL);
}

/* ---- the entry points ---- */

/* the RTF object of the handle; NULL with *r the code to answer */
static ll_item *object(int32_t job, int32_t handle, ll_job **j, int *r)
{
	ll_item *it;
	*j = ll_job_get(job);
	it = *j && handle >= 1 ? ll_key(&(*j)->rtfs, handle, 0) : NULL;
	*r = !*j ? LL_ERR_BAD_JOBHANDLE : !it ? LL_ERR_PARAMETER : 0;
	return it;
}

int32_t LlRTFCreateObject(int32_t hLlJob)
{
	ll_job *j = ll_job_get(hLlJob);
	ll_item *it;
	int32_t h = 1;
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	for (int i = 0; i < j->rtfs.n; i++)
		if (j->rtfs.v[i].key >= h)
			h = j->rtfs.v[i].key + 1;
	if (!(it = ll_key(&j->rtfs, h, 1)))
		return LL_ERR_NO_MEMORY;
	if (ll_setstr(it, NULL)) {
		j->rtfs.n--;	/* the new entry is the last */
		return LL_ERR_NO_MEMORY;
	}
	return h;
}

int32_t LlRTFDeleteObject(int32_t hLlJob, int32_t hRTF)
{
	ll_job *j;
	int r;
	ll_item *it = object(hLlJob, hRTF, &j, &r);
	if (it) {
		free(it->str);
		*it = j->rtfs.v[--j->rtfs.n];
	}
	return r;
}

int32_t LlRTFSetTextW(int32_t hLlJob, int32_t hRTF, const uint16_t *sText)
{
	ll_job *j;
	int r;
	ll_item *it = object(hLlJob, hRTF, &j, &r);
	return it ? ll_setstr(it, sText) : r;
}

int32_t LlRTFGetTextLength(int32_t hLlJob, int32_t hRTF, int32_t nFlags)
{
	ll_job *j;
	int r;
	ll_item *it = object(hLlJob, hRTF, &j, &r);
	uint16_t *s = it ? get_text(j, it->str, nFlags) : NULL;
	if (!it)
		return r;
	if (!s)
		return LL_ERR_NO_MEMORY;
	r = (int)ll_u16len(s);
	free(s);
	return r;
}

int32_t LlRTFGetTextW(int32_t hLlJob, int32_t hRTF, int32_t nFlags, uint16_t *pszBuffer,
	int32_t nBufSize)
{
	ll_job *j;
	int r;
	ll_item *it = object(hLlJob, hRTF, &j, &r);
	uint16_t *s = it ? get_text(j, it->str, nFlags) : NULL;
	if (!it)
		return r;
	if (!s)
		return LL_ERR_NO_MEMORY;
	r = ll_strout(pszBuffer, nBufSize, s);
	free(s);
	return r;
}

/* the editor needs a person: the text stays as it is */
int32_t LlRTFEditObject(int32_t hLlJob, int32_t hRTF, intptr_t hWnd, intptr_t hDC,
	int32_t nProjectType, int32_t bModal)
{
	ll_job *j;
	int r;
	object(hLlJob, hRTF, &j, &r);
	return r;
}

/* there is no clipboard here: nothing is copied */
int32_t LlRTFCopyToClipboard(int32_t hLlJob, int32_t hRTF)
{
	ll_job *j;
	int r;
	object(hLlJob, hRTF, &j, &r);
	return r;
}

/* draws the plain text (LlRTFGetText with RTFGETTEXT_PLAIN) in 10 point within the rectangle at
 * pRC on hDC, as LlStgsysDrawPage draws a page; *pnState is left as it came */
int32_t LlRTFDisplay(int32_t hLlJob, int32_t hRTF, intptr_t hDC, const void *pRC,
	int32_t bRestart, intptr_t pnState)
{
	ll_job *j;
	int r;
	ll_item *it = object(hLlJob, hRTF, &j, &r);
	int32_t rc[4];
	float box[4];
	uint16_t *s;
	if (!it)
		return r;
	if (!hDC || !pRC)
		return LL_ERR_PARAMETER;
	if (!(s = get_text(j, it->str, RTFGETTEXT_PLAIN)))
		return LL_ERR_NO_MEMORY;
	memcpy(rc, pRC, sizeof rc);
	box[0] = (float)rc[0];
	box[1] = (float)rc[1];
	box[2] = (float)(rc[2] - rc[0]);
	box[3] = (float)(rc[3] - rc[1]);
	r = ll_draw_lines(hDC, (const uint16_t *const *)&s, 1, box, 10, 3 /* UnitPoint */)
		? LL_ERR_PARAMETER : 0;
	free(s);
	return r;
}

/* cmll14: switches an action of the editor off; there is no editor to show it */
int32_t LlRTFEditorProhibitAction(int32_t hLlJob, int32_t hRTF, int32_t nControlID)
{
	ll_job *j;
	int r;
	object(hLlJob, hRTF, &j, &r);
	return r;
}
