/* Stand-in for the List & Label 14 engine (cull14/culs14/cmll14), not the engine itself.
 * Projects: the project tree and its file format of the stand-in's own, LlProject* and
 * LlDom* on it, and the calls that read a project file (used identifiers, parameters).
 *
 * A project file is UTF-8 text, one entry a line; leading tabs and spaces only indent:
 *	LL14STUB PROJECT 1	the first line
 *	* TYPE			the root object begins
 *	@ NAME = TYPE		a named sub-object begins
 *	+ TYPE			the next item of the object's ordered list begins
 *	NAME = VALUE		a property
 *	/			the current object ends
 *	# text			a comment; empty lines are skipped as well
 * In names, types and values a backslash escapes: \\ \n \r \t, \xHH for other control
 * characters, \s for a space at the start or end; names and types also write '=' as \= and
 * put a backslash before a leading * @ + / #. Any other \c reads as c.
 *
 * What the engine gives new objects (the item type of a list for LlDomCreateSubobject's type
 * "", starting properties such as a page object's unique ID, a new project's standard region)
 * is the table of rules "kinds" below; LlDomGetObject makes any named sub-object on first
 * access except those has() says an object does not have (a list project's Layout, crosstab
 * cells beyond the grid), which it answers with LL_ERR_UNKNOWNPROPERTY. LlDomGetProperty
 * answers a property that is not set with its default (defaults() below), and those same
 * names with LL_ERR_UNKNOWNPROPERTY.
 *
 * DOM handles count from 1 over all jobs; a node gets its handle the first time one is
 * handed out and keeps it; handles are never reused, so those of deleted nodes and of
 * closed projects stay invalid. */
#include "ll14stub.h"

#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define HEADER		"LL14STUB PROJECT 1"
#define MAXDEPTH	1000

/* LlDomFileMode, LlDomAccessMode */
#define DOM_MODE	0x30000000
#define DOM_OPEN	0
#define DOM_CREATE	0x10000000
#define DOM_CREATENEW	0x20000000
#define DOM_READWRITE	0x40000000

#define INFO_METER	37	/* LL_INFO_METER, with LL_METERJOB_LOAD or _SAVE */
#define METERJOB_LOAD	1
#define METERJOB_SAVE	2

typedef struct {	/* LlMeterInfo (src/lib/LlStructs.cs) */
	int32_t nSize;
	intptr_t hWnd;
	int32_t nJob, nTotal, nCurrent;
} meter_info;
#if INTPTR_MAX == INT64_MAX
_Static_assert(sizeof(meter_info) == 32 && offsetof(meter_info, nJob) == 16, "LlMeterInfo");
#endif

typedef struct {
	uint16_t *name;
	ll_obj *o;
} ll_named;

struct ll_obj {
	uint16_t *type;
	ll_list props;			/* name, str = value */
	ll_named *named;
	ll_obj **items;
	int nnamed, nitems;
	int32_t handle;			/* 0 until handed out */
	ll_obj *parent;			/* NULL for the root */
};

/* guards the handle table and the trees reached through handles */
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static ll_obj **handles;		/* handles[h - 1], NULL once freed */
static int32_t nhandles, caphandles;

/* ---- the tree ---- */

/* s equals the ASCII text a, ignoring case */
static int is(const uint16_t *s, const char *a)
{
	for (; *a; s++, a++) {
		uint16_t c = *s >= 'A' && *s <= 'Z' ? *s + 0x20 : *s;
		if (c != (*a >= 'A' && *a <= 'Z' ? *a + 0x20 : *a))
			return 0;
	}
	return !*s;
}

static ll_obj *obj_new(const uint16_t *type)
{
	ll_obj *o = calloc(1, sizeof *o);
	if (o && !(o->type = ll_u16dup(type))) {
		free(o);
		o = NULL;
	}
	return o;
}

static void obj_free(ll_obj *o)
{
	if (!o)
		return;
	for (int i = 0; i < o->nnamed; i++) {
		free(o->named[i].name);
		obj_free(o->named[i].o);
	}
	for (int i = 0; i < o->nitems; i++)
		obj_free(o->items[i]);
	if (o->handle)
		handles[o->handle - 1] = NULL;
	ll_list_clear(&o->props);
	free(o->named);
	free(o->items);
	free(o->type);
	free(o);
}

static ll_obj *named_find(const ll_obj *o, const uint16_t *name)
{
	for (int i = 0; i < o->nnamed; i++)
		if (!ll_u16cmp(o->named[i].name, name, 0))
			return o->named[i].o;
	return NULL;
}

static ll_obj *named_add(ll_obj *o, const uint16_t *name, const uint16_t *type)
{
	ll_named *v = realloc(o->named, (o->nnamed + 1) * sizeof *v);
	ll_obj *s;
	if (!v)
		return NULL;
	o->named = v;
	if (!(s = obj_new(type)))
		return NULL;
	if (!(v[o->nnamed].name = ll_u16dup(name))) {
		obj_free(s);
		return NULL;
	}
	v[o->nnamed++].o = s;
	s->parent = o;
	return s;
}

/* inserts s at pos (outside 0..count-1: appends) */
static int item_insert(ll_obj *o, int pos, ll_obj *s)
{
	ll_obj **v = realloc(o->items, (o->nitems + 1) * sizeof *v);
	if (!v)
		return LL_ERR_NO_MEMORY;
	o->items = v;
	if (pos < 0 || pos >= o->nitems)
		pos = o->nitems;
	memmove(v + pos + 1, v + pos, (o->nitems - pos) * sizeof *v);
	v[pos] = s;
	o->nitems++;
	s->parent = o;
	return 0;
}

/* the property; "ObjectType" and "ObjectTypeLLX", when not set, come from the type
 * ("LLX:LlHTMLObject" reads as "LLX" and "LlHTMLObject") */
static const uint16_t *prop(const ll_obj *o, const uint16_t *name)
{
	static const uint16_t llx[] = { 'L', 'L', 'X', 0 };
	const uint16_t *t = o->type;
	ll_item *it = ll_name((ll_list *)&o->props, name, 0, 0);
	int x = ll_u16len(t) >= 4 && (t[0] | 0x20) == 'l' && (t[1] | 0x20) == 'l'
		&& (t[2] | 0x20) == 'x' && t[3] == ':';
	if (it)
		return it->str;
	if (is(name, "ObjectType"))
		return x ? llx : t;
	if (x && is(name, "ObjectTypeLLX"))
		return t + 4;
	return NULL;
}

/* ---- what the engine gives new objects ---- */

/* Rules by object type (a named sub-object's type is its name); every new object, whether
 * made by LlDomCreateSubobject, by LlDomGetObject on first access or as a new project's root,
 * gets what its type and the type of the list it is created in say:
 *	item	the type of the list's items where LlDomCreateSubobject is given type ""
 *	props	the properties a new object of the type starts with, "NAME=VALUE;...";
 *		the value # is one more than the largest NAME among the other items of its list,
 *		the value $ is the object's type (of an "LLX:" type, the part after it)
 *	items	the properties each new item of a list of the type starts with
 *	first	a new list of the type starts with one item, with these properties over its own
 *	with	lists beside it (named sub-objects of its parent) that get a new item wherever it
 *		gets one and lose the item wherever it loses one
 * Types compare case-insensitively. */
static const struct kind {
	const char *type, *item, *props, *items, *first, *with;
} kinds[] = {
	{ "Objects", NULL, NULL, "ID=#;LinkID=0;LinkMode=0;Name=$", NULL, NULL },	/* page objects */
	{ "Input", NULL, "InputObjectType=0", NULL, NULL, NULL },
	{ "Action", NULL, "Action=0", NULL, NULL, NULL },			/* of a button */
	{ "OutputFormatter", NULL, "FormatterType=GENERIC", NULL, NULL, NULL },
	{ "ChartEngine", NULL, "ChartType=1;DataMode=2;Flat=False", NULL, NULL, NULL },
	{ "YAxes", "ValueAxis", NULL, NULL, "", NULL },
	{ "ZAxes", "ValueAxis", NULL, NULL, "", NULL },
	{ "ChartRows", "ChartRow", NULL, NULL, NULL, NULL },
	{ "ConditionalColors", "ConditionalColor", NULL, NULL, NULL, NULL },
	{ "Paragraphs", "Paragraph", NULL, NULL, NULL, NULL },
	{ "Header", "Line", NULL, NULL, NULL, NULL },				/* table lines */
	{ "Data", "Line", NULL, NULL, NULL, NULL },
	{ "Footer", "Line", NULL, NULL, NULL, NULL },
	{ "GroupHeader", "Line", NULL, NULL, NULL, NULL },
	{ "GroupFooter", "Line", NULL, NULL, NULL, NULL },
	{ "Groupings", "Grouping", NULL, NULL, NULL, "GroupLabel;SumLabel" },	/* of a crosstab */
	{ "GroupLabel", "Cell", NULL, NULL, NULL, NULL },
	{ "SumLabel", "Cell", NULL, NULL, NULL, NULL },
	{ "Formulas", "Formula", NULL, NULL, NULL, NULL },
	{ "Formula", NULL, "Contents=", NULL, NULL, NULL },
	{ "Grouping", NULL, "Contents=", NULL, NULL, NULL },
	{ "Regions", "Region", NULL, NULL, "IsStandardRegion=True", NULL },
	{ "Region", NULL, "IsStandardRegion=False", NULL, NULL, NULL },
	{ "Layers", "Layer", NULL, NULL, NULL, NULL },
	{ "Layer", NULL, "ID=#;FromTemplate=False", NULL, NULL, NULL },
	{ "ProjectParameters", "ProjectParameter", NULL, NULL, NULL, NULL },
	{ "ProjectParameter", NULL, "Name=", NULL, NULL, NULL },
	{ "SumVariables", "SumVariable", NULL, NULL, NULL, NULL },
	{ "UserVariables", "UserVariable", NULL, NULL, NULL, NULL },
	{ "Templates", "Template", NULL, NULL, NULL, NULL },
	{ "Horizontal", "RulerGuide", NULL, NULL, NULL, NULL },		/* ruler guides */
	{ "Vertical", "RulerGuide", NULL, NULL, NULL, NULL },
};

static const struct kind *kind(const uint16_t *type)
{
	for (size_t i = 0; type && i < sizeof kinds / sizeof *kinds; i++)
		if (is(type, kinds[i].type))
			return &kinds[i];
	return NULL;
}

/* the number a value begins with, 0 if none */
static long number(const uint16_t *s)
{
	long n = 0;
	int neg = s && *s == '-';
	for (s += neg; s && *s >= '0' && *s <= '9' && n < 100000000; s++)
		n = n * 10 + (*s - '0');
	return neg ? -n : n;
}

/* sets the properties of a "NAME=VALUE;..." list on o, an item of list (or NULL) */
static int apply(ll_obj *o, const char *spec, const ll_obj *list)
{
	char name[64], value[64];
	const uint16_t *llx = ll_obj_prop(o, "ObjectTypeLLX");
	uint16_t *n, *v;
	int r = 0;
	while (spec && *spec && !r) {
		size_t k = strcspn(spec, "="), m = strcspn(spec + k + 1, ";");
		snprintf(name, sizeof name, "%.*s", (int)k, spec);
		snprintf(value, sizeof value, "%.*s", (int)m, spec + k + 1);
		spec += k + 1 + m + (spec[k + 1 + m] == ';');
		if (!strcmp(value, "#")) {
			long max = 0, x;
			for (int i = 0; list && i < list->nitems; i++)
				if (list->items[i] != o
				    && (x = number(ll_obj_prop(list->items[i], name))) > max)
					max = x;
			snprintf(value, sizeof value, "%ld", max + 1);
		}
		n = ll_from_utf8(name);
		v = strcmp(value, "$") ? ll_from_utf8(value) : ll_u16dup(llx ? llx : o->type);
		r = n && v ? ll_setstr(ll_name(&o->props, n, 0, 1), v) : LL_ERR_NO_MEMORY;
		free(n);
		free(v);
	}
	return r;
}

static int create(ll_obj *list, int pos, const uint16_t *type, ll_obj **out);

/* gives the new object o, an item of list (or NULL), what the rules say */
static int born(ll_obj *o, const ll_obj *list)
{
	const struct kind *k = kind(o->type), *l = list ? kind(list->type) : NULL;
	ll_obj *first;
	int r = k ? apply(o, k->props, list) : 0;
	if (!r && l)
		r = apply(o, l->items, list);
	if (!r && k && k->first && !(r = create(o, -1, NULL, &first)))
		r = apply(first, k->first, o);
	return r;
}

/* the named sub-object, made on first access */
static ll_obj *named(ll_obj *o, const uint16_t *name)
{
	ll_obj *s = named_find(o, name);
	if (!s && (s = named_add(o, name, name)) && born(s, NULL))
		s = NULL;
	return s;
}

/* takes the item at pos out of the list, and that of the lists in step with it */
static void item_delete(ll_obj *list, int pos)
{
	const struct kind *l = kind(list->type);
	ll_obj *s = list->items[pos];
	memmove(list->items + pos, list->items + pos + 1,
		(list->nitems - pos - 1) * sizeof *list->items);
	list->nitems--;
	obj_free(s);
	for (const char *w = l && list->parent ? l->with : NULL; w && *w;
	     w += strcspn(w, ";"), w += *w == ';') {
		char name[64];
		uint16_t *n;
		ll_obj *c;
		snprintf(name, sizeof name, "%.*s", (int)strcspn(w, ";"), w);
		if ((n = ll_from_utf8(name)) && (c = named_find(list->parent, n)) && pos < c->nitems)
			item_delete(c, pos);
		free(n);
	}
}

/* a new item of the list at pos (outside the list: appended) of the type (NULL or "": the
 * list's item type), with what the rules give it, and its fellows in the lists in step */
static int create(ll_obj *list, int pos, const uint16_t *type, ll_obj **out)
{
	const struct kind *l = kind(list->type);
	uint16_t *t = NULL;
	ll_obj *s, *c, *f;
	int r;
	*out = NULL;
	if (!ll_u16len(type)) {
		if (!l || !l->item)
			return LL_ERR_PARAMETER;	/* no type to make */
		if (!(type = t = ll_from_utf8(l->item)))
			return LL_ERR_NO_MEMORY;
	}
	s = obj_new(type);
	free(t);
	if (!s)
		return LL_ERR_NO_MEMORY;
	if (pos < 0 || pos > list->nitems)
		pos = list->nitems;
	if ((r = item_insert(list, pos, s))) {
		obj_free(s);
		return r;
	}
	r = born(s, list);
	for (const char *w = l && list->parent ? l->with : NULL; !r && w && *w;
	     w += strcspn(w, ";"), w += *w == ';') {
		char name[64];
		uint16_t *n;
		snprintf(name, sizeof name, "%.*s", (int)strcspn(w, ";"), w);
		n = ll_from_utf8(name);
		r = n && (c = named(list->parent, n)) ? create(c, pos, NULL, &f) : LL_ERR_NO_MEMORY;
		free(n);
	}
	if (r)
		item_delete(list, pos);
	else
		*out = s;
	return r;
}

/* 0 for the named sub-objects an object does not have: "Layout" of a list project's root
 * (label and card projects have one), and the cells "Cell[c,r]", "Cell[c,]" and "Cell[,r]"
 * of a crosstab's "Cells" beyond its grid: the column levels c are 0 (the totals) up to the
 * number of items of "Groupings" in the "Columns" beside "Cells", the row levels r likewise
 * in "Rows" */
static int has(const ll_obj *o, const uint16_t *name)
{
	char *u, *p;
	long lv[2] = { -1, -1 };
	int ok = 1;
	if (!o->parent && is(o->type, "Project") && is(name, "Layout")) {
		const uint16_t *t = ll_obj_prop(o, "ProjectType");
		return t && (t[0] == '1' || t[0] == '3') && !t[1];
	}
	if (!o->parent || !is(o->type, "Cells") || !(u = ll_to_utf8(name)))
		return 1;
	if (!strncmp(u, "Cell[", 5)) {
		p = u + 5;
		for (int i = 0; i < 2 && ok; i++) {
			if (*p >= '0' && *p <= '9')
				lv[i] = strtol(p, &p, 10);
			ok = *p++ == (i ? ']' : ',');
		}
		if (ok && !*p) {
			const ll_obj *d = ll_obj_named(o->parent, "Columns");
			ok = lv[0] <= ll_obj_count(d ? ll_obj_named(d, "Groupings") : NULL);
			d = ll_obj_named(o->parent, "Rows");
			ok = ok && lv[1] <= ll_obj_count(d ? ll_obj_named(d, "Groupings") : NULL);
		} else {
			ok = 1;		/* another name */
		}
	}
	free(u);
	return ok;
}

/* the default of a property that is not set: "0" for those the DOM classes read as numbers,
 * else "" */
static const uint16_t *defaults(const uint16_t *name)
{
	static const char *const numbers[] = { "LayerID", "GroupID", "Position", "CatchRangePixels",
		"Flags", "BarcodeType" };
	static const uint16_t zero[] = { '0', 0 }, none[] = { 0 };
	for (size_t i = 0; i < sizeof numbers / sizeof *numbers; i++)
		if (is(name, numbers[i]))
			return zero;
	return none;
}

/* ---- the contract of ll14stub.h ---- */

const uint16_t *ll_obj_type(const ll_obj *o)
{
	return o ? o->type : NULL;
}

const uint16_t *ll_obj_prop(const ll_obj *o, const char *name)
{
	uint16_t *n = o ? ll_from_utf8(name) : NULL;
	const uint16_t *v = n ? prop(o, n) : NULL;
	free(n);
	return v;
}

ll_obj *ll_obj_named(const ll_obj *o, const char *name)
{
	uint16_t *n = o ? ll_from_utf8(name) : NULL;
	ll_obj *s = n ? named_find(o, n) : NULL;
	free(n);
	return s;
}

int ll_obj_count(const ll_obj *o)
{
	return o ? o->nitems : 0;
}

ll_obj *ll_obj_item(const ll_obj *o, int index)
{
	return o && index >= 0 && index < o->nitems ? o->items[index] : NULL;
}

void ll_obj_free(ll_obj *o)
{
	obj_free(o);
}

/* ---- reading and writing files ---- */

static char *path8(const uint16_t *path)
{
	return ll_u16len(path) ? ll_to_utf8(path) : NULL;
}

static int exists(const uint16_t *path)
{
	char *p = path8(path);
	struct stat st;
	int r = p && !stat(p, &st) && S_ISREG(st.st_mode);
	free(p);
	return r;
}

/* undoes the escapes in place; a piece of the line, ended by *end */
static uint16_t *unescape(char *s, char *end)
{
	char *d = s, *p = s;
	for (*end = 0; *p; p++) {
		char c = *p;
		if (c == '\\' && p[1]) {
			c = *++p;
			if (c == 'n')
				c = '\n';
			else if (c == 'r')
				c = '\r';
			else if (c == 't')
				c = '\t';
			else if (c == 's')
				c = ' ';
			else if (c == 'x' && p[1] && p[2]) {
				char hex[3] = { p[1], p[2], 0 };
				c = (char)strtol(hex, NULL, 16);
				p += 2;
			}
		}
		if (c)
			*d++ = c;
	}
	*d = 0;
	return ll_from_utf8(s);
}

/* splits "KEY = VALUE" at the first unescaped '=': the end of the key, *valp = the value;
 * NULL when there is none */
static char *split(char *s, char **valp)
{
	char *p = s;
	while (*p && *p != '=')
		p += *p == '\\' && p[1] ? 2 : 1;
	if (!*p)
		return NULL;
	*valp = p[1] == ' ' ? p + 2 : p + 1;
	return p > s && p[-1] == ' ' ? p - 1 : p;
}

/* the tree of a file's text (changed in place): 0, LL_ERR_CFGBADFILE or LL_ERR_NO_MEMORY */
static int parse(char *s, ll_obj **out)
{
	ll_obj *stack[MAXDEPTH], *root = NULL, *o;
	int depth = 0, r = 0, first = 1;
	char *line, *next, *e, *val;
	uint16_t *a, *b;
	if (!strncmp(s, "\xEF\xBB\xBF", 3))
		s += 3;
	for (line = s; line && !r; line = next) {
		if ((next = strchr(line, '\n')))
			*next++ = 0;
		e = line + strlen(line);
		if (e > line && e[-1] == '\r')
			*--e = 0;
		if (first) {
			while (e > line && (e[-1] == ' ' || e[-1] == '\t'))
				*--e = 0;
			r = strcmp(line, HEADER) ? LL_ERR_CFGBADFILE : 0;
			first = 0;
			continue;
		}
		line += strspn(line, " \t");
		if (!*line || *line == '#')
			continue;
		if (root ? !depth || *line == '*' : *line != '*') {
			r = LL_ERR_CFGBADFILE;	/* no root yet, a second root, or after the end */
		} else if (*line == '/') {
			depth--;
		} else if (depth == MAXDEPTH && strchr("*@+", *line)) {
			r = LL_ERR_CFGBADFILE;
		} else if (*line == '*' || *line == '+') {
			line += line[1] == ' ' ? 2 : 1;
			if (!(a = unescape(line, e)) || !(o = obj_new(a)))
				r = LL_ERR_NO_MEMORY;
			else if (!root)
				root = o;
			else if ((r = item_insert(stack[depth - 1], -1, o)))
				obj_free(o);
			if (!r)
				stack[depth++] = o;
			free(a);
		} else {
			int named = *line == '@';
			if (named)
				line += line[1] == ' ' ? 2 : 1;
			if (!(e = split(line, &val)))
				r = LL_ERR_CFGBADFILE;
			else if (!(a = unescape(line, e)) | !(b = unescape(val, val + strlen(val))))
				r = LL_ERR_NO_MEMORY;
			else if (!named)
				r = ll_setstr(ll_name(&stack[depth - 1]->props, a, 0, 1), b);
			else if ((o = named_find(stack[depth - 1], a))) {	/* again: merged */
				free(o->type);
				o->type = b;
				b = NULL;
				stack[depth++] = o;
			} else if ((o = named_add(stack[depth - 1], a, b)))
				stack[depth++] = o;
			else
				r = LL_ERR_NO_MEMORY;
			if (e) {
				free(a);
				free(b);
			}
		}
	}
	if (!r && (first || !root || depth))
		r = LL_ERR_CFGBADFILE;
	if (r)
		obj_free(root);
	else
		*out = root;
	return r;
}

/* the job's meter of a load or save, counted over the objects loaded or saved; sent while the
 * lock is not held */
static void meter(int32_t job, int what, int total, int current)
{
	meter_info m = { sizeof m, 0, what, total, current };
	ll_notify(job, INFO_METER, (intptr_t)&m);
}

/* 0, LL_ERR_CFGNOTFOUND, LL_ERR_CFGBADFILE or LL_ERR_NO_MEMORY; a job (else 0) gets its meter */
static int load(const uint16_t *path, ll_obj **out, int32_t job)
{
	int total = 0;
	char *p = path8(path), *buf = NULL, *v;
	size_t n = 0, cap = 0, got;
	FILE *f;
	int r;
	*out = NULL;
	if (!exists(path) || !p || !(f = fopen(p, "rb"))) {
		free(p);
		return LL_ERR_CFGNOTFOUND;
	}
	free(p);
	do {
		if (n + 1 >= cap) {
			cap = cap ? cap * 2 : 65536;
			if (!(v = realloc(buf, cap))) {
				free(buf);
				fclose(f);
				return LL_ERR_NO_MEMORY;
			}
			buf = v;
		}
		got = fread(buf + n, 1, cap - n - 1, f);
		n += got;
	} while (got);
	r = ferror(f) ? LL_ERR_CFGBADFILE : 0;
	fclose(f);
	buf[n] = 0;
	for (v = buf; job && !r && v; v = strchr(v, '\n')) {	/* the object lines */
		v += *v == '\n';
		v += strspn(v, " \t");
		total += *v == '*' || *v == '+' || *v == '@';
	}
	if (!r && job)
		meter(job, METERJOB_LOAD, total, 0);
	if (!r)
		r = strlen(buf) == n ? parse(buf, out) : LL_ERR_CFGBADFILE;	/* no NUL bytes */
	if (!r && job)
		meter(job, METERJOB_LOAD, total, total);
	free(buf);
	return r;
}

ll_obj *ll_project_load(const uint16_t *path)
{
	ll_obj *o;
	return load(path, &o, 0) ? NULL : o;
}

/* writes s escaped; key: a name or type */
static int put(FILE *f, const uint16_t *s, int key)
{
	char *u = ll_to_utf8(s), *p;
	size_t n;
	if (!u)
		return LL_ERR_NO_MEMORY;
	n = strlen(u);
	for (p = u; *p; p++) {
		unsigned char c = (unsigned char)*p;
		if (c == '\\' || (key && c == '=') || (key && p == u && strchr("*@+/#", c)))
			fprintf(f, "\\%c", c);
		else if (c == '\n' || c == '\r' || c == '\t')
			fprintf(f, "\\%c", c == '\n' ? 'n' : c == '\r' ? 'r' : 't');
		else if (c < 0x20)
			fprintf(f, "\\x%02X", c);
		else if (c == ' ' && (p == u || p == u + n - 1))
			fputs("\\s", f);
		else
			putc(c, f);
	}
	free(u);
	return 0;
}

static void indent(FILE *f, int n)
{
	while (n-- > 0)
		putc('\t', f);
}

/* a named sub-object as LlDomGetObject makes it, with nothing in it: not written */
static int blank(const ll_obj *o, const uint16_t *name)
{
	if (o->props.n || o->nitems || ll_u16cmp(o->type, name, 1))
		return 0;
	for (int i = 0; i < o->nnamed; i++)
		if (!blank(o->named[i].o, o->named[i].name))
			return 0;
	return 1;
}

/* the number of objects write_obj writes */
static int nodes(const ll_obj *o)
{
	int n = 1;
	for (int i = 0; i < o->nnamed; i++)
		n += blank(o->named[i].o, o->named[i].name) ? 0 : nodes(o->named[i].o);
	for (int i = 0; i < o->nitems; i++)
		n += nodes(o->items[i]);
	return n;
}

/* an object: the root (depth 0), a named sub-object (name), or a list item (name NULL);
 * write errors show in ferror(f) */
static int write_obj(FILE *f, const ll_obj *o, int depth, const uint16_t *name)
{
	int r = 0;
	indent(f, depth);
	fputs(!depth ? "* " : name ? "@ " : "+ ", f);
	if (name && !(r = put(f, name, 1)))
		fputs(" = ", f);
	if (r || (r = put(f, o->type, 1)))
		return r;
	putc('\n', f);
	for (int i = 0; i < o->props.n && !r; i++) {
		indent(f, depth + 1);
		if (!(r = put(f, o->props.v[i].name, 1))) {
			fputs(" = ", f);
			if (!(r = put(f, o->props.v[i].str, 0)))
				putc('\n', f);
		}
	}
	for (int i = 0; i < o->nnamed && !r; i++) {
		if (!blank(o->named[i].o, o->named[i].name))
			r = write_obj(f, o->named[i].o, depth + 1, o->named[i].name);
	}
	for (int i = 0; i < o->nitems && !r; i++)
		r = write_obj(f, o->items[i], depth + 1, NULL);
	indent(f, depth);
	fputs("/\n", f);
	return r;
}

static int save(const ll_obj *o, const uint16_t *path)
{
	char *p = path8(path);
	FILE *f = p ? fopen(p, "wb") : NULL;
	int r;
	free(p);
	if (!f)
		return LL_ERR_SAVECFG;
	fputs(HEADER "\n", f);
	r = write_obj(f, o, 0, NULL);
	if (ferror(f))
		r = LL_ERR_SAVECFG;
	if (fclose(f) && !r)
		r = LL_ERR_SAVECFG;
	return r;
}

/* ---- the job's project ---- */

static void close_project(ll_job *j)
{
	obj_free(j->project);
	free(j->projfile);
	j->project = NULL;
	j->projfile = NULL;
	j->projrw = 0;
}

void ll_project_close(ll_job *j)
{
	pthread_mutex_lock(&lock);
	close_project(j);
	pthread_mutex_unlock(&lock);
}

int32_t LlProjectOpenW(int32_t hLlJob, int32_t nObjType, const uint16_t *pszProjectName,
	int32_t nFlags)
{
	static const uint16_t project[] = { 'P', 'r', 'o', 'j', 'e', 'c', 't', 0 },
		ptype[] = { 'P', 'r', 'o', 'j', 'e', 'c', 't', 'T', 'y', 'p', 'e', 0 };
	ll_job *j = ll_job_get(hLlJob);
	int mode = nFlags & DOM_MODE, type = nObjType & 0x0F, there = exists(pszProjectName), r;
	uint16_t num[2] = { (uint16_t)('0' + type), 0 };
	ll_obj *o = NULL;
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	/* loaded before the lock is taken: its meter goes out meanwhile */
	r = there && mode != DOM_CREATE && mode != DOM_CREATENEW ? load(pszProjectName, &o, hLlJob)
		: 0;
	pthread_mutex_lock(&lock);
	close_project(j);
	if (mode == DOM_OPEN && !there)
		r = LL_ERR_CFGNOTFOUND;
	else if (mode == DOM_CREATENEW && there)
		r = LL_ERR_CFGFOUND;
	else if (there && mode != DOM_CREATE)
		;	/* loaded above */
	else if (type < 1 || type > 3)
		r = LL_ERR_BAD_PROJECTTYPE;
	else if (!(o = obj_new(project)))
		r = LL_ERR_NO_MEMORY;
	else if (!(r = ll_setstr(ll_name(&o->props, ptype, 0, 1), num)))
		r = born(o, NULL);
	if (!r && !(j->projfile = ll_u16dup(pszProjectName)))
		r = LL_ERR_NO_MEMORY;
	if (r) {
		obj_free(o);
	} else {
		j->project = o;
		j->projrw = (nFlags & DOM_READWRITE) != 0;
	}
	pthread_mutex_unlock(&lock);
	return r;
}

/* saved under the given name, which becomes the project's file; NULL or "": its file */
int32_t LlProjectSaveW(int32_t hLlJob, const uint16_t *pszProjectName)
{
	ll_job *j = ll_job_get(hLlJob);
	uint16_t *name;
	int r, n;
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	pthread_mutex_lock(&lock);
	n = j->project && j->projrw ? nodes(j->project) : 0;
	pthread_mutex_unlock(&lock);
	if (n)
		meter(hLlJob, METERJOB_SAVE, n, 0);
	pthread_mutex_lock(&lock);
	if (!ll_u16len(pszProjectName))
		pszProjectName = j->projfile;
	if (!j->project)
		r = LL_ERR_NO_PROJECT;
	else if (!j->projrw)
		r = LL_ERR_INVALIDOPERATION;
	else if (!ll_u16len(pszProjectName))
		r = LL_ERR_PARAMETER;
	else if (!(r = save(j->project, pszProjectName)) && pszProjectName != j->projfile
		 && (name = ll_u16dup(pszProjectName))) {
		free(j->projfile);
		j->projfile = name;
	}
	pthread_mutex_unlock(&lock);
	if (n && !r)
		meter(hLlJob, METERJOB_SAVE, n, n);
	return r;
}

int32_t LlProjectClose(int32_t hLlJob)
{
	ll_job *j = ll_job_get(hLlJob);
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	ll_project_close(j);
	return 0;
}

/* ---- DOM ---- */

/* hands out o's handle into *h: 0 or LL_ERR_NO_MEMORY */
static int give(ll_obj *o, int32_t *h)
{
	if (!o->handle) {
		if (nhandles == caphandles) {
			int32_t cap = caphandles ? (caphandles < INT32_MAX / 2 ? caphandles * 2
				: INT32_MAX) : 256;
			ll_obj **v = cap > caphandles ? realloc(handles, cap * sizeof *v) : NULL;
			if (!v)
				return LL_ERR_NO_MEMORY;
			handles = v;
			caphandles = cap;
		}
		handles[nhandles++] = o;
		o->handle = nhandles;
	}
	*h = o->handle;
	return 0;
}

static ll_obj *obj_at(int32_t h)
{
	return h >= 1 && h <= nhandles ? handles[h - 1] : NULL;
}

int32_t LlDomGetProject(int32_t hLlJob, int32_t *hDomObj)
{
	ll_job *j = ll_job_get(hLlJob);
	int r;
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	if (!hDomObj)
		return LL_ERR_PARAMETER;
	*hDomObj = 0;
	pthread_mutex_lock(&lock);
	r = j->project ? give(j->project, hDomObj) : LL_ERR_NO_PROJECT;
	pthread_mutex_unlock(&lock);
	return r;
}

int32_t LlDomGetPropertyW(int32_t hDomObj, const uint16_t *pszName, uint16_t *pszBuffer,
	int32_t nBufferSize)
{
	const uint16_t *v;
	ll_obj *o;
	int r;
	pthread_mutex_lock(&lock);
	if (!(o = obj_at(hDomObj)) || !ll_u16len(pszName))
		r = LL_ERR_PARAMETER;
	else if (!(v = prop(o, pszName)) && !has(o, pszName))
		r = LL_ERR_UNKNOWNPROPERTY;
	else
		r = ll_strout(pszBuffer, nBufferSize, v ? v : defaults(pszName));
	pthread_mutex_unlock(&lock);
	return r;
}

int32_t LlDomSetPropertyW(int32_t hDomObj, const uint16_t *pszName, const uint16_t *pszValue)
{
	ll_obj *o;
	int r;
	pthread_mutex_lock(&lock);
	if (!(o = obj_at(hDomObj)) || !ll_u16len(pszName))
		r = LL_ERR_PARAMETER;
	else
		r = ll_setstr(ll_name(&o->props, pszName, 0, 1), pszValue);
	pthread_mutex_unlock(&lock);
	return r;
}

/* the named sub-object, made (of the type of its name) on first access */
int32_t LlDomGetObjectW(int32_t hDomObj, const uint16_t *pszName, int32_t *hDomSubObj)
{
	ll_obj *o, *s;
	int r;
	pthread_mutex_lock(&lock);
	if (!(o = obj_at(hDomObj)) || !ll_u16len(pszName) || !hDomSubObj)
		r = LL_ERR_PARAMETER;
	else if (!has(o, pszName))
		r = LL_ERR_UNKNOWNPROPERTY;
	else if (!(s = named(o, pszName)))
		r = LL_ERR_NO_MEMORY;
	else
		r = give(s, hDomSubObj);
	pthread_mutex_unlock(&lock);
	return r;
}

int32_t LlDomGetSubobjectCount(int32_t hDomObj, int32_t *nCount)
{
	ll_obj *o;
	int r = LL_ERR_PARAMETER;
	pthread_mutex_lock(&lock);
	if ((o = obj_at(hDomObj)) && nCount) {
		*nCount = o->nitems;
		r = 0;
	}
	pthread_mutex_unlock(&lock);
	return r;
}

int32_t LlDomGetSubobject(int32_t hDomObj, int32_t nPosition, int32_t *hDomSubObj)
{
	ll_obj *o;
	int r = LL_ERR_PARAMETER;
	pthread_mutex_lock(&lock);
	if ((o = obj_at(hDomObj)) && hDomSubObj && nPosition >= 0 && nPosition < o->nitems)
		r = give(o->items[nPosition], hDomSubObj);
	pthread_mutex_unlock(&lock);
	return r;
}

/* inserts a new object of the type ("": the list's item type) at the position (outside the
 * list: appended) */
int32_t LlDomCreateSubobjectW(int32_t hDomObj, int32_t nPosition, const uint16_t *pszType,
	int32_t *hDomSubObj)
{
	ll_obj *o, *s;
	int r;
	pthread_mutex_lock(&lock);
	if (!(o = obj_at(hDomObj)) || !hDomSubObj)
		r = LL_ERR_PARAMETER;
	else if (!(r = create(o, nPosition, pszType, &s)) && (r = give(s, hDomSubObj)))
		item_delete(o, nPosition < 0 || nPosition >= o->nitems ? o->nitems - 1 : nPosition);
	pthread_mutex_unlock(&lock);
	return r;
}

int32_t LlDomDeleteSubobject(int32_t hDomObj, int32_t nPosition)
{
	ll_obj *o;
	int r = LL_ERR_PARAMETER;
	pthread_mutex_lock(&lock);
	if ((o = obj_at(hDomObj)) && nPosition >= 0 && nPosition < o->nitems) {
		item_delete(o, nPosition);
		r = 0;
	}
	pthread_mutex_unlock(&lock);
	return r;
}

/* ---- calls that read a project file ---- */

static int ident(uint16_t c)
{
	return (c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z')
	    || c == '_' || c >= 0x80;
}

static uint16_t lower(uint16_t c)
{
	return (c >= 'A' && c <= 'Z') || (c >= 0xC0 && c <= 0xDE && c != 0xD7) ? c + 0x20 : c;
}

int ll_mentions(const uint16_t *s, const uint16_t *name, int cs)
{
	size_t n = ll_u16len(name), len = ll_u16len(s), k;
	int prefix = n && name[n - 1] == '*';
	n -= prefix;
	for (size_t i = 0; n && i + n <= len; i++) {
		if (i && (ident(s[i - 1]) || s[i - 1] == '.'))
			continue;
		for (k = 0; k < n && (cs ? s[i + k] == name[k] : lower(s[i + k]) == lower(name[k])); k++)
			;
		if (k == n && (prefix || i + n == len || !(ident(s[i + n]) || (s[i + n] == '.'
		    && i + n + 1 < len && ident(s[i + n + 1])))))
			return 1;
	}
	return 0;
}

int ll_obj_mentions(const ll_obj *o, const uint16_t *name, int cs)
{
	for (int i = 0; i < o->props.n; i++)
		if (ll_mentions(o->props.v[i].str, name, cs))
			return 1;
	for (int i = 0; i < o->nnamed; i++)
		if (ll_obj_mentions(o->named[i].o, name, cs))
			return 1;
	for (int i = 0; i < o->nitems; i++)
		if (ll_obj_mentions(o->items[i], name, cs))
			return 1;
	return 0;
}

void ll_obj_each(const ll_obj *o, const char *name, void (*fn)(void *, const uint16_t *),
	void *ctx)
{
	for (int i = 0; i < o->props.n; i++)
		if (is(o->props.v[i].name, name))
			fn(ctx, o->props.v[i].str);
	for (int i = 0; i < o->nnamed; i++)
		ll_obj_each(o->named[i].o, name, fn, ctx);
	for (int i = 0; i < o->nitems; i++)
		ll_obj_each(o->items[i], name, fn, ctx);
}

/* the job's variables, fields and chart fields that the project's property values name,
 * separated by ';' */
int32_t LlGetUsedIdentifiersW(int32_t hLlJob, const uint16_t *pszProjectName, uint16_t *pszBuffer,
	int32_t nBufSize)
{
	ll_job *j = ll_job_get(hLlJob);
	ll_list *lists[3];
	ll_obj *o;
	uint16_t *out, *p;
	size_t len = 1;
	int cs, r;
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	if ((r = load(pszProjectName, &o, 0)))
		return r;
	cs = ll_option(j, LL_OPTION_VARSCASESENSITIVE) != 0;
	lists[0] = &j->vars;
	lists[1] = &j->fields;
	lists[2] = &j->chartfields;
	for (int l = 0; l < 3; l++)
		for (int i = 0; i < lists[l]->n; i++)
			len += ll_u16len(lists[l]->v[i].name) + 1;
	if (!(out = p = malloc(len * sizeof *out))) {
		ll_obj_free(o);
		return LL_ERR_NO_MEMORY;
	}
	*p = 0;
	for (int l = 0; l < 3; l++)
		for (int i = 0; i < lists[l]->n; i++) {
			const uint16_t *name = lists[l]->v[i].name;
			size_t n = ll_u16len(name);
			int seen = 0;
			for (int m = 0; m <= l && !seen; m++)	/* an earlier one: done */
				for (int k = 0; k < (m < l ? lists[m]->n : i) && !seen; k++)
					seen = !ll_u16cmp(lists[m]->v[k].name, name, cs);
			if (seen || !ll_obj_mentions(o, name, cs))
				continue;
			if (p > out)
				*p++ = ';';
			memcpy(p, name, n * sizeof *p);
			p += n;
			*p = 0;
		}
	r = ll_strout(pszBuffer, nBufSize, out);
	free(out);
	ll_obj_free(o);
	return r;
}

/* the "Contents" of the item of the root's "ProjectParameters" whose "Name" is the
 * parameter (as ListLabelDomProjectParameter keeps them), else "" */
int32_t LlGetProjectParameterW(int32_t hLlJob, const uint16_t *pszProjectName,
	const uint16_t *pszParameter, uint16_t *pszBuffer, int32_t nBufSize)
{
	ll_obj *o, *params;
	const uint16_t *v = NULL;
	int r;
	if (!ll_job_get(hLlJob))
		return LL_ERR_BAD_JOBHANDLE;
	if ((r = load(pszProjectName, &o, 0)))
		return r;
	params = ll_obj_named(o, "ProjectParameters");
	for (int i = 0; i < ll_obj_count(params) && !v; i++) {
		ll_obj *it = ll_obj_item(params, i);
		const uint16_t *name = ll_obj_prop(it, "Name");
		if (name && ll_u16len(pszParameter) && !ll_u16cmp(name, pszParameter, 0))
			v = ll_obj_prop(it, "Contents");
	}
	r = ll_strout(pszBuffer, nBufSize, v);
	ll_obj_free(o);
	return r;
}
