/* Stand-in for the List & Label 14 engine (cull14/culs14/cmll14), not the engine itself.
 * Designer objects and functions: the component hands the engine its COM interface with
 * LlOption.LLXInterface (LlSetOption keeps the pointer whole in the option's handle); the
 * stand-in queries it for IDesignerObjectEnumeration and calls the designer objects through
 * ILLXObject, the interfaces of src/LlxInterfaces.cs (their
 * GUIDs are mirrored below). A COM call goes through the vtable at *(void ***)p: slots 0-2 are
 * IUnknown's, then the interface's methods in declaration order; a [PreserveSig] method returns
 * its int, the others an HRESULT. Strings come as BSTRs, freed with the runtime's BSTR free.
 * The engine's own objects handed to the component, a stream (ILlStream) of an object's
 * parameters and the objects' notification sink (ILlXObjectNtfySink), are implemented here. */
#include "llx.h"

#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>

#define OPTION_LLXINTERFACE	53
#define LLXOPT_LANGUAGE		1	/* LlxObjectOptions */
#define E_NOINTERFACE		((int32_t)0x80004002)
#define E_POINTER		((int32_t)0x80004003)
#define MAXITEMS		10000	/* an enumeration that does not end is cut there */

typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } guid;

static const guid IID_IUnknown = { 0, 0, 0, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
#define LLX_IID(n) { 0x6C1B4E20, 0x5A3F, 0x4D8E, { 0x9B, 0x61, 0x0E, 0x14, 0xA7, 0xC3, 0x0D, n } }
static const guid IID_ObjectEnumeration = LLX_IID(0x02);	/* LlxInterfaceIds */
static const guid IID_LLXObject = LLX_IID(0x03);
static const guid IID_NtfySink = LLX_IID(0x04);
static const guid IID_LlStream = LLX_IID(0x05);

typedef int32_t hresult;
typedef struct { int32_t left, top, right, bottom; } rect;

#define SLOT(p, i)	((*(void ***)(p))[i])
#define QI(p, iid, out)	((hresult (*)(void *, const guid *, void **))SLOT(p, 0))(p, iid, out)
#define ADDREF(p)	((uint32_t (*)(void *))SLOT(p, 1))(p)
#define RELEASE(p)	((uint32_t (*)(void *))SLOT(p, 2))(p)

/* IDesignerObjectEnumeration */
#define ENUM_NEXT(p, size, item, count) \
	((hresult (*)(void *, int32_t, void **, int32_t *))SLOT(p, 3))(p, size, item, count)

/* ILLXObject, in the order of its declaration */
#define X_SETLLJOB(p, job, base)	((int32_t (*)(void *, int32_t, int32_t))SLOT(p, 3))(p, job, base)
#define X_GETNAME(p, s)			((int32_t (*)(void *, uint16_t **))SLOT(p, 4))(p, s)
#define X_SETOPTION(p, o, v)		((int32_t (*)(void *, int32_t, int32_t))SLOT(p, 8))(p, o, v)
#define X_SETPARAMETERS(p, s)		((int32_t (*)(void *, void *))SLOT(p, 12))(p, s)
#define X_GETPARAMETERS(p, s)		((int32_t (*)(void *, void *))SLOT(p, 13))(p, s)
#define X_CLONE(p, out)			((int32_t (*)(void *, void **))SLOT(p, 14))(p, out)
#define X_SHOW(p, dc, rc, ej, el, ev, dest, sel) ((int32_t (*)(void *, intptr_t, rect *, intptr_t, \
	intptr_t, int32_t, int32_t, int32_t))SLOT(p, 17))(p, dc, rc, ej, el, ev, dest, sel)
#define X_RESETPRINTSTATE(p)		((int32_t (*)(void *))SLOT(p, 21))(p)
#define X_SETNTFYSINK(p, s)		((int32_t (*)(void *, void *))SLOT(p, 27))(p, s)

static int same(const guid *a, const guid *b)
{
	return !memcmp(a, b, sizeof *a);
}

/* a BSTR from the component: copied and freed */
static uint16_t *bstr_take(uint16_t *b)
{
	static void (*freebstr)(void *);
	static int looked;
	uint16_t *s;
	if (!b)
		return NULL;
	s = ll_u16dup(b);
	if (!looked) {
		looked = 1;
		freebstr = (void (*)(void *))dlsym(RTLD_DEFAULT, "mono_free_bstr");
		if (!freebstr)
			freebstr = (void (*)(void *))dlsym(RTLD_DEFAULT, "SysFreeString");
	}
	if (freebstr)
		freebstr(b);
	return s;
}

/* ---- the engine's stream of an object's parameters (ILlStream) ---- */

typedef struct stream {
	void **vt;
	int refs;
	unsigned char *buf;
	size_t len, cap, pos;
} stream;

static hresult s_qi(stream *s, const guid *iid, void **out)
{
	if (!out)
		return E_POINTER;
	*out = same(iid, &IID_IUnknown) || same(iid, &IID_LlStream) ? s : NULL;
	if (!*out)
		return E_NOINTERFACE;
	__atomic_add_fetch(&s->refs, 1, __ATOMIC_SEQ_CST);
	return 0;
}

static uint32_t s_addref(stream *s)
{
	return __atomic_add_fetch(&s->refs, 1, __ATOMIC_SEQ_CST);
}

/* the component's wrapper may let go of it late, from its finalizer */
static uint32_t s_release(stream *s)
{
	int n = __atomic_sub_fetch(&s->refs, 1, __ATOMIC_SEQ_CST);
	if (!n) {
		free(s->buf);
		free(s);
	}
	return n;
}

static hresult s_read(stream *s, void *pv, int32_t cb, int32_t *pcbRead)
{
	size_t n = cb > 0 && s->pos < s->len ? s->len - s->pos : 0;
	if (n > (size_t)(cb > 0 ? cb : 0))
		n = cb;
	if (n)
		memcpy(pv, s->buf + s->pos, n);
	s->pos += n;
	if (pcbRead)
		*pcbRead = (int32_t)n;
	return 0;
}

static hresult s_write(stream *s, const void *pv, int32_t cb, int32_t *pcbWritten)
{
	size_t end = s->pos + (cb > 0 ? cb : 0);
	if (pcbWritten)
		*pcbWritten = 0;
	if (end > s->cap) {
		size_t cap = end * 2 + 256;
		unsigned char *b = realloc(s->buf, cap);
		if (!b)
			return (hresult)0x8007000E;	/* E_OUTOFMEMORY */
		s->buf = b;
		s->cap = cap;
	}
	if (cb > 0) {
		if (s->pos > s->len)
			memset(s->buf + s->len, 0, s->pos - s->len);
		memcpy(s->buf + s->pos, pv, cb);
		s->pos = end;
		if (end > s->len)
			s->len = end;
		if (pcbWritten)
			*pcbWritten = cb;
	}
	return 0;
}

static hresult s_seek(stream *s, int64_t move, int32_t origin, int64_t *newpos)
{
	int64_t base = origin == 1 ? (int64_t)s->pos : origin == 2 ? (int64_t)s->len : 0;
	if (origin < 0 || origin > 2 || base + move < 0)
		return (hresult)0x80030019;		/* STG_E_INVALIDFUNCTION */
	s->pos = (size_t)(base + move);
	if (newpos)
		*newpos = (int64_t)s->pos;
	return 0;
}

static void *stream_vt[] = { (void *)s_qi, (void *)s_addref, (void *)s_release, (void *)s_read,
	(void *)s_write, (void *)s_seek };

static stream *stream_new(void)
{
	stream *s = calloc(1, sizeof *s);
	if (s) {
		s->vt = stream_vt;
		s->refs = 1;
	}
	return s;
}

/* ---- the notification sink of the engine's designer objects (ILlXObjectNtfySink); one for
 * all, never freed ---- */

static hresult sink_qi(void *k, const guid *iid, void **out)
{
	if (!out)
		return E_POINTER;
	*out = same(iid, &IID_IUnknown) || same(iid, &IID_NtfySink) ? k : NULL;
	return *out ? 0 : E_NOINTERFACE;
}

static uint32_t sink_addref(void *k) { return 2; }
static uint32_t sink_release(void *k) { return 1; }

/* an object asks for its view to be updated: nothing is on screen */
static hresult sink_updateview(void *k, int32_t flags, int32_t immediately) { return 0; }

static void *sink_vt[] = { (void *)sink_qi, (void *)sink_addref, (void *)sink_release,
	(void *)sink_updateview };
static struct { void **vt; } sink = { sink_vt };

/* ---- hex text of bytes, for the project file ---- */

static uint16_t *hex(const unsigned char *b, size_t n)
{
	static const char digits[] = "0123456789ABCDEF";
	uint16_t *s = malloc((2 * n + 1) * sizeof *s);
	if (!s)
		return NULL;
	for (size_t i = 0; i < n; i++) {
		s[2 * i] = digits[b[i] >> 4];
		s[2 * i + 1] = digits[b[i] & 15];
	}
	s[2 * n] = 0;
	return s;
}

static int nibble(uint16_t c)
{
	return c >= '0' && c <= '9' ? c - '0' : (c | 0x20) >= 'a' && (c | 0x20) <= 'f'
	     ? (c | 0x20) - 'a' + 10 : -1;
}

/* a stream holding the bytes of the hex text (NULL when out of memory or not hex) */
static stream *unhex(const uint16_t *s)
{
	size_t n = ll_u16len(s) / 2;
	stream *st = stream_new();
	if (!st || !(st->buf = malloc(n ? n : 1))) {
		free(st);
		return NULL;
	}
	st->cap = st->len = n;
	for (size_t i = 0; i < n; i++) {
		int hi = nibble(s[2 * i]), lo = nibble(s[2 * i + 1]);
		if (hi < 0 || lo < 0) {
			s_release(st);
			return NULL;
		}
		st->buf[i] = (unsigned char)(hi << 4 | lo);
	}
	return st;
}

/* ---- the component's interface ---- */

/* the job's LLXInterface, held for the caller; NULL when not set */
static void *llx_interface(ll_job *j)
{
	ll_item *it = ll_key(&j->opt, OPTION_LLXINTERFACE, 0);
	void *p = it && it->handle ? (void *)it->handle : NULL;
	if (p)
		ADDREF(p);
	return p;
}

/* calls fn with each item of the enumeration iid (fn gets NULL for an item that is not an
 * ILLXObject when iid is the object enumeration); fn returns nonzero to be called no more. The
 * enumeration runs to its end, where the component's enumerator starts over. */
static void each(ll_job *j, const guid *iid, int (*fn)(void *item, void *ctx), void *ctx)
{
	void *unk = llx_interface(j), *en = NULL, *item, *x;
	int stop = 0;
	if (!unk)
		return;
	if (QI(unk, iid, &en) < 0)
		en = NULL;
	RELEASE(unk);
	for (int i = 0; en && i < MAXITEMS; i++) {
		int32_t count = 0;
		item = NULL;
		if (ENUM_NEXT(en, 1, &item, &count) < 0 || count <= 0) {
			if (item)
				RELEASE(item);
			break;
		}
		if (!item)
			continue;
		if (!stop && same(iid, &IID_ObjectEnumeration)) {
			x = NULL;
			if (QI(item, &IID_LLXObject, &x) < 0)
				x = NULL;
			stop = fn(x, ctx);
			if (x)
				RELEASE(x);
		} else if (!stop) {
			stop = fn(item, ctx);
		}
		RELEASE(item);
	}
	if (en)
		RELEASE(en);
}

/* ---- a project's designer object: a clone of the one of its name ---- */

struct find {
	const uint16_t *name;
	void *clone;
};

static int find_object(void *x, void *ctx)
{
	struct find *f = ctx;
	uint16_t *b = NULL, *name;
	void *unk = NULL;
	int match;
	if (!x)
		return 0;
	name = X_GETNAME(x, &b) >= 0 ? bstr_take(b) : NULL;
	match = name && !ll_u16cmp(name, f->name, 0);
	free(name);
	if (!match)
		return 0;
	if (X_CLONE(x, &unk) >= 0 && unk) {
		if (QI(unk, &IID_LLXObject, &f->clone) < 0)
			f->clone = NULL;
		RELEASE(unk);
	}
	return 1;
}

const uint16_t *ll_llx_name(const uint16_t *t)
{
	return ll_u16len(t) > 4 && (t[0] | 0x20) == 'l' && (t[1] | 0x20) == 'l'
	    && (t[2] | 0x20) == 'x' && t[3] == ':' ? t + 4 : NULL;
}

void *ll_llx_clone(ll_job *j, const uint16_t *name, const uint16_t *params)
{
	struct find f = { name, NULL };
	stream *s;
	each(j, &IID_ObjectEnumeration, find_object, &f);
	if (!f.clone)
		return NULL;
	X_SETLLJOB(f.clone, j->handle, 0);
	X_SETOPTION(f.clone, LLXOPT_LANGUAGE, ll_option(j, LL_OPTION_LANGUAGE));
	X_SETNTFYSINK(f.clone, &sink);
	if (ll_u16len(params) && (s = unhex(params))) {
		X_SETPARAMETERS(f.clone, s);
		s_release(s);
	}
	return f.clone;
}

uint16_t *ll_llx_params(void *clone)
{
	stream *s = stream_new();
	uint16_t *text = NULL;
	if (!s)
		return NULL;
	if (X_GETPARAMETERS(clone, s) >= 0 && s->len)
		text = hex(s->buf, s->len);
	s_release(s);
	return text;
}

void ll_llx_release(void *clone)
{
	if (clone)
		RELEASE(clone);
}

/* ---- printing ---- */

void ll_llx_show(ll_job *j, const ll_obj *o, intptr_t hdc, int32_t left, int32_t top,
	int32_t right, int32_t bottom)
{
	const uint16_t *name = ll_llx_name(ll_obj_type(o));
	rect rc = { left, top, right, bottom };
	void *x = name ? ll_llx_clone(j, name, ll_obj_prop(o, "LLXParameters")) : NULL;
	if (!x)
		return;
	X_RESETPRINTSTATE(x);
	X_SHOW(x, hdc, &rc, 0, 0, 0, 0, 0);
	ll_llx_release(x);
}
