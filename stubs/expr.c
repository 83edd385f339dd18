/* Stand-in for the List & Label 14 engine (cull14/culs14/cmll14), not the engine itself.
 * Expressions: a small formula language over the job's variables (and fields when asked):
 *   literals     12, 2.5, 1e3, "text", 'text', True, False
 *   names        a defined variable, else (with bIncludeFields) a defined field; its value has
 *                the type of its definition: LL_NUMERIC a number, LL_DATE a date (a day number),
 *                LL_BOOLEAN a boolean ("1", "True", "T", "Yes" are true), LL_DRAWING a drawing,
 *                LL_BARCODE a barcode, any other a string
 *   operators    Or, And, Not (booleans); = == <> != < <= > >= (two values of one type; booleans
 *                only = and <>); + (numbers, strings joined, date + number); - (numbers, date -
 *                number, date - date gives days); * / (numbers); unary - +; parentheses
 *   External$(s) a string: the program's answer (LL_CMND_EVALUATE, LlExtFct) for the string s,
 *                with bEvaluate 0 where the expression is only parsed and checked
 * An unknown name, a syntax error or operands of the wrong type make the expression invalid.
 * A handle from LlExprParse stands for the parsed text; each evaluation reads the variables'
 * current values. Results are written as text: numbers in C notation (%.15g), booleans
 * True/False. */
#define _GNU_SOURCE
#include "ll14stub.h"

#include <locale.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* LL_EXPRTYPE_ (LlConst), mirrored by the LlExprType enum */
enum { T_DOUBLE = 1, T_DATE = 2, T_STRING = 3, T_BOOL = 4, T_DRAWING = 5, T_BARCODE = 6 };

#define LL_CMND_EVALUATE	12

typedef struct {	/* LlExtFct */
	int32_t nSize;
	const uint16_t *pszContents;
	int32_t bEvaluate;
	const uint16_t *pszResult;
} ext_fct;

#define LL_BARCODE	0x40000000
#define LL_DRAWING	0x20000000
#define LL_DATE		0x04000000
#define LL_BOOLEAN	0x02000000

static const char *const type_names[] = { "", "a number", "a date", "a string", "a boolean",
	"a drawing", "a barcode" };

typedef struct {
	int type;
	double num;		/* number, date (days), boolean (0 or 1) */
	uint16_t *str;		/* string, drawing, barcode (malloc'd) */
} val;

typedef struct {
	ll_job *j;
	const uint16_t *s;
	size_t pos;
	int fields;
	int check;		/* parsing only: a division by zero is no error yet */
	int depth;
	char *err;		/* the first error (UTF-8, malloc'd) */
	int nomem;
} parser;

static void free_val(val *v)
{
	free(v->str);
	v->str = NULL;
}

static int fail(parser *p, const char *fmt, ...)
{
	va_list ap;
	int n;
	if (p->err || p->nomem)
		return -1;
	va_start(ap, fmt);
	n = vsnprintf(NULL, 0, fmt, ap);
	va_end(ap);
	if (!(p->err = malloc(n + 1))) {
		p->nomem = 1;
		return -1;
	}
	va_start(ap, fmt);
	vsnprintf(p->err, n + 1, fmt, ap);
	va_end(ap);
	return -1;
}

static int nomem(parser *p)
{
	p->nomem = 1;
	return -1;
}

/* ---- numbers in C notation, whatever the process locale ---- */

static locale_t c_locale;
static pthread_once_t c_once = PTHREAD_ONCE_INIT;

static void c_init(void)
{
	c_locale = newlocale(LC_NUMERIC_MASK, "C", (locale_t)0);
}

static locale_t c_begin(void)
{
	pthread_once(&c_once, c_init);
	return c_locale ? uselocale(c_locale) : (locale_t)0;
}

static void c_end(locale_t old)
{
	if (old)
		uselocale(old);
}

/* a number in C notation, spaces around allowed, "" is 0; -1 when it is none */
int ll_number_of(const char *s, double *d)
{
	char *end;
	locale_t old;
	while (*s == ' ' || *s == '\t')
		s++;
	if (!*s) {
		*d = 0;
		return 0;
	}
	old = c_begin();
	*d = strtod(s, &end);
	c_end(old);
	while (*end == ' ' || *end == '\t')
		end++;
	return end != s && !*end ? 0 : -1;
}

uint16_t *ll_number_text(double d)
{
	char buf[40];
	locale_t old = c_begin();
	snprintf(buf, sizeof buf, "%.15g", d);
	c_end(old);
	return ll_from_utf8(strcmp(buf, "-0") ? buf : "0");
}

static uint16_t *value_text(const val *v)
{
	switch (v->type) {
	case T_DOUBLE:
	case T_DATE:
		return ll_number_text(v->num);
	case T_BOOL:
		return ll_from_utf8(v->num ? "True" : "False");
	default:
		return ll_u16dup(v->str);
	}
}

/* ---- scanning ---- */

static int is_space(uint16_t c)
{
	return c == ' ' || c == '\t' || c == '\r' || c == '\n' || c == 0xA0;
}

static int is_digit(uint16_t c)
{
	return c >= '0' && c <= '9';
}

static int is_name_char(uint16_t c, int first)
{
	if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || c == '_' || c == '@')
		return 1;
	if (c >= 0x80)
		return c != 0xA0 && c != 0xAB && c != 0xBB;	/* not a space, « or » */
	return !first && (is_digit(c) || c == '.');
}

static uint16_t peek(parser *p)
{
	while (is_space(p->s[p->pos]))
		p->pos++;
	return p->s[p->pos];
}

/* the text at the position (for messages): one character or one name, as UTF-8 */
static char *here(parser *p)
{
	size_t n = 1;
	uint16_t part[65];
	char *s;
	peek(p);
	if (!p->s[p->pos])
		return NULL;
	if (is_name_char(p->s[p->pos], 1))
		while (n < 64 && is_name_char(p->s[p->pos + n], 0))
			n++;
	memcpy(part, p->s + p->pos, n * sizeof *part);
	part[n] = 0;
	if (!(s = ll_to_utf8(part)))
		p->nomem = 1;
	return s;
}

static int unexpected(parser *p, const char *what)
{
	char *s = here(p);
	if (!s)
		return p->nomem ? -1 : fail(p, "%s expected at the end of the expression", what);
	fail(p, "%s expected at position %u, found '%s'", what, (unsigned)p->pos + 1, s);
	free(s);
	return -1;
}

/* whether the operator or word operator (whole word, any case) comes next */
static int at(parser *p, const char *op)
{
	size_t n = strlen(op), i;
	int word = is_name_char((uint16_t)op[0], 1);
	peek(p);
	for (i = 0; i < n; i++) {
		uint16_t c = p->s[p->pos + i];
		if (word ? (c | 0x20) != (op[i] | 0x20) : c != (uint16_t)op[i])
			return 0;
	}
	return !word || !is_name_char(p->s[p->pos + n], 0);
}

/* takes the operator when it comes next */
static int eat(parser *p, const char *op)
{
	if (!at(p, op))
		return 0;
	p->pos += strlen(op);
	return 1;
}

static int word_is(const uint16_t *s, size_t n, const char *w)
{
	size_t i;
	for (i = 0; i < n && w[i]; i++)
		if ((s[i] | 0x20) != (w[i] | 0x20))
			return 0;
	return i == n && !w[i];
}

static int type_error(parser *p, const char *op, size_t pos, const val *a, const val *b)
{
	if (b)
		return fail(p, "the operator '%s' at position %u cannot take %s and %s", op,
			(unsigned)pos + 1, type_names[a->type], type_names[b->type]);
	return fail(p, "the operator '%s' at position %u cannot take %s", op, (unsigned)pos + 1,
		type_names[a->type]);
}

/* ---- the grammar: or > and > comparison > sum > product > unary > primary ---- */

static int parse_or(parser *p, val *v);

static int item_value(parser *p, const ll_item *it, val *v)
{
	int32_t t = it->num;
	char *s;
	v->type = t & LL_BARCODE ? T_BARCODE : t & LL_DRAWING ? T_DRAWING : t & LL_TEXT ? T_STRING
		: t & LL_NUMERIC ? T_DOUBLE : t & LL_DATE ? T_DATE : t & LL_BOOLEAN ? T_BOOL : T_STRING;
	if (v->type == T_BARCODE || v->type == T_DRAWING || v->type == T_STRING)
		return (v->str = ll_u16dup(it->str)) ? 0 : nomem(p);
	if (!(s = ll_to_utf8(it->str)))
		return nomem(p);
	if (v->type == T_BOOL) {
		v->num = !strcmp(s, "1") || !strcasecmp(s, "true") || !strcasecmp(s, "t")
		      || !strcasecmp(s, "yes");
	} else if (ll_number_of(s, &v->num)) {
		char *name = ll_to_utf8(it->name);
		if (name)
			fail(p, "the value of '%s' is not a number: '%s'", name, s);
		else
			nomem(p);
		free(name);
	}
	free(s);
	return p->err || p->nomem ? -1 : 0;
}

/* External$( after its name: the argument, sent to the program; its answer is the value (the
 * strings the component writes back into the structure belong to the runtime: not freed) */
static int external(parser *p, val *v, size_t start)
{
	ext_fct s = { sizeof s, NULL, !p->check, NULL };
	val arg;
	p->pos++;
	if (peek(p) != '(')
		return unexpected(p, "'('");
	p->pos++;
	if (parse_or(p, &arg))
		return -1;
	if (peek(p) != ')') {
		free_val(&arg);
		return unexpected(p, "')'");
	}
	p->pos++;
	if (arg.type != T_STRING) {
		free_val(&arg);
		return fail(p, "External$ at position %u takes a string, not %s", (unsigned)start + 1,
			type_names[arg.type]);
	}
	s.pszContents = arg.str;
	ll_notify(p->j->handle, LL_CMND_EVALUATE, (intptr_t)&s);
	free_val(&arg);
	v->type = T_STRING;
	v->str = ll_u16dup(s.pszResult);
	return v->str ? 0 : nomem(p);
}

static int name_value(parser *p, val *v)
{
	size_t start = p->pos, n;
	uint16_t *name;
	ll_item *it;
	int cs = ll_option(p->j, LL_OPTION_VARSCASESENSITIVE) != 0, r;
	while (is_name_char(p->s[p->pos], p->pos == start))
		p->pos++;
	n = p->pos - start;
	if (p->s[p->pos] == '$' && word_is(p->s + start, n, "external"))
		return external(p, v, start);
	if (word_is(p->s + start, n, "true") || word_is(p->s + start, n, "false")) {
		v->type = T_BOOL;
		v->num = n == 4;
		return 0;
	}
	if (!(name = malloc((n + 1) * sizeof *name)))
		return nomem(p);
	memcpy(name, p->s + start, n * sizeof *name);
	name[n] = 0;
	it = ll_name(&p->j->vars, name, cs, 0);
	if (!it && p->fields)
		it = ll_name(&p->j->fields, name, cs, 0);
	if (it) {
		r = item_value(p, it, v);
	} else {
		char *u = ll_to_utf8(name);
		r = u ? fail(p, "unknown %s '%s' at position %u", p->fields ? "variable or field"
			: "variable", u, (unsigned)start + 1) : nomem(p);
		free(u);
	}
	free(name);
	return r;
}

static int primary(parser *p, val *v)
{
	uint16_t c = peek(p);
	memset(v, 0, sizeof *v);
	if (c == '(') {
		p->pos++;
		if (parse_or(p, v))
			return -1;
		if (peek(p) != ')') {
			free_val(v);
			return unexpected(p, "')'");
		}
		p->pos++;
		return 0;
	}
	if (c == '"' || c == '\'') {
		size_t start = ++p->pos, n;
		while (p->s[p->pos] && p->s[p->pos] != c)
			p->pos++;
		if (!p->s[p->pos])
			return fail(p, "the string at position %u has no closing quote",
				    (unsigned)start);
		n = p->pos++ - start;
		if (!(v->str = malloc((n + 1) * sizeof *v->str)))
			return nomem(p);
		memcpy(v->str, p->s + start, n * sizeof *v->str);
		v->str[n] = 0;
		v->type = T_STRING;
		return 0;
	}
	if (is_digit(c) || (c == '.' && is_digit(p->s[p->pos + 1]))) {
		char buf[64];
		size_t n = 0;
		while (n < sizeof buf - 1 && (is_digit(p->s[p->pos]) || p->s[p->pos] == '.'))
			buf[n++] = (char)p->s[p->pos++];
		if (n < sizeof buf - 3 && (p->s[p->pos] | 0x20) == 'e'
		    && (is_digit(p->s[p->pos + 1]) || ((p->s[p->pos + 1] == '-'
		    || p->s[p->pos + 1] == '+') && is_digit(p->s[p->pos + 2])))) {
			buf[n++] = 'e';
			buf[n++] = (char)p->s[++p->pos];
			p->pos++;
			while (n < sizeof buf - 1 && is_digit(p->s[p->pos]))
				buf[n++] = (char)p->s[p->pos++];
		}
		buf[n] = 0;
		v->type = T_DOUBLE;
		if (ll_number_of(buf, &v->num) || is_name_char(p->s[p->pos], 0))
			return fail(p, "invalid number at position %u", (unsigned)p->pos + 1);
		return 0;
	}
	if (is_name_char(c, 1) && !at(p, "and") && !at(p, "or") && !at(p, "not"))
		return name_value(p, v);
	return unexpected(p, "a value");
}

static int unary(parser *p, val *v)
{
	size_t pos = (peek(p), p->pos);
	const char *op = eat(p, "-") ? "-" : eat(p, "+") ? "+" : eat(p, "not") ? "Not" : NULL;
	if (!op)
		return primary(p, v);
	if (++p->depth > 200)
		return fail(p, "the expression is nested too deeply");
	if (unary(p, v))
		return -1;
	p->depth--;
	if (v->type != (*op == 'N' ? T_BOOL : T_DOUBLE)) {
		type_error(p, op, pos, v, NULL);
		free_val(v);
		return -1;
	}
	v->num = *op == '-' ? -v->num : *op == 'N' ? !v->num : v->num;
	return 0;
}

static int product(parser *p, val *v)
{
	if (unary(p, v))
		return -1;
	for (;;) {
		size_t pos = (peek(p), p->pos);
		const char *op = eat(p, "*") ? "*" : eat(p, "/") ? "/" : NULL;
		val b;
		if (!op)
			return 0;
		if (unary(p, &b)) {
			free_val(v);
			return -1;
		}
		if (v->type != T_DOUBLE || b.type != T_DOUBLE) {
			type_error(p, op, pos, v, &b);
		} else if (*op == '*') {
			v->num *= b.num;
		} else if (b.num == 0 && !p->check) {
			fail(p, "division by zero at position %u", (unsigned)pos + 1);
		} else {
			v->num = b.num == 0 ? 0 : v->num / b.num;
		}
		free_val(&b);
		if (p->err) {
			free_val(v);
			return -1;
		}
	}
}

static int sum(parser *p, val *v)
{
	if (product(p, v))
		return -1;
	for (;;) {
		size_t pos = (peek(p), p->pos);
		const char *op = eat(p, "+") ? "+" : eat(p, "-") ? "-" : NULL;
		val b;
		if (!op)
			return 0;
		if (product(p, &b)) {
			free_val(v);
			return -1;
		}
		if (*op == '+' && v->type == T_STRING && b.type == T_STRING) {
			size_t la = ll_u16len(v->str), lb = ll_u16len(b.str);
			uint16_t *s = realloc(v->str, (la + lb + 1) * sizeof *s);
			if (s) {
				memcpy(s + la, b.str, (lb + 1) * sizeof *s);
				v->str = s;
			} else {
				nomem(p);
			}
		} else if (*op == '+' && v->type == T_DOUBLE && b.type == T_DATE) {
			v->type = T_DATE;
			v->num += b.num;
		} else if ((v->type == T_DOUBLE || v->type == T_DATE) && b.type == T_DOUBLE) {
			v->num += *op == '+' ? b.num : -b.num;
		} else if (*op == '-' && v->type == T_DATE && b.type == T_DATE) {
			v->type = T_DOUBLE;
			v->num -= b.num;
		} else {
			type_error(p, op, pos, v, &b);
		}
		free_val(&b);
		if (p->err || p->nomem) {
			free_val(v);
			return -1;
		}
	}
}

static int comparison(parser *p, val *v)
{
	static const char *const ops[] = { "<=", ">=", "<>", "==", "!=", "<", ">", "=" };
	if (sum(p, v))
		return -1;
	for (;;) {
		size_t pos = (peek(p), p->pos), i;
		val b;
		int c = 0;
		for (i = 0; i < sizeof ops / sizeof *ops && !eat(p, ops[i]); i++)
			;
		if (i == sizeof ops / sizeof *ops)
			return 0;
		if (sum(p, &b)) {
			free_val(v);
			return -1;
		}
		if (v->type != b.type || v->type >= T_DRAWING
		    || (v->type == T_BOOL && (*ops[i] == '<' || *ops[i] == '>') && i != 2))
			type_error(p, ops[i], pos, v, &b);
		else if (v->type == T_STRING)
			c = ll_u16cmp(v->str, b.str, 1);
		else
			c = v->num < b.num ? -1 : v->num > b.num;
		free_val(v);
		free_val(&b);
		if (p->err)
			return -1;
		v->type = T_BOOL;
		switch (i) {
		case 0: v->num = c <= 0; break;
		case 1: v->num = c >= 0; break;
		case 2: case 4: v->num = c != 0; break;
		case 5: v->num = c < 0; break;
		case 6: v->num = c > 0; break;
		default: v->num = c == 0; break;
		}
	}
}

/* And (level 1) over comparisons, Or (level 0) over And */
static int logic(parser *p, val *v, int level)
{
	const char *op = level ? "And" : "Or";
	if (level ? comparison(p, v) : logic(p, v, 1))
		return -1;
	for (;;) {
		size_t pos = (peek(p), p->pos);
		val b;
		if (!eat(p, op))
			return 0;
		if (level ? comparison(p, &b) : logic(p, &b, 1)) {
			free_val(v);
			return -1;
		}
		if (v->type != T_BOOL || b.type != T_BOOL) {
			type_error(p, op, pos, v, &b);
			free_val(v);
			free_val(&b);
			return -1;
		}
		v->num = level ? v->num && b.num : v->num || b.num;
	}
}

static int parse_or(parser *p, val *v)
{
	int r;
	if (++p->depth > 200)
		return fail(p, "the expression is nested too deeply");
	r = logic(p, v, 0);
	p->depth--;
	return r;
}

/* 0 with *v; else LL_ERR_EXPRESSION with *err (UTF-8, malloc'd), or LL_ERR_NO_MEMORY */
static int evaluate(ll_job *j, const uint16_t *text, int fields, int check, val *v, char **err)
{
	static const uint16_t none[1];
	parser p = { j, text ? text : none, 0, fields, check, 0, NULL, 0 };
	*err = NULL;
	if (!peek(&p))
		fail(&p, "the expression is empty");
	else if (!parse_or(&p, v) && peek(&p)) {
		free_val(v);
		unexpected(&p, "an operator");
	}
	if (p.nomem) {
		free(p.err);
		return LL_ERR_NO_MEMORY;
	}
	*err = p.err;
	return p.err ? LL_ERR_EXPRESSION : 0;
}

int ll_expr_eval(ll_job *j, const uint16_t *text, int fields, int check, uint16_t **result,
	int *type)
{
	val v;
	char *err;
	int r = evaluate(j, text, fields, check, &v, &err);
	if (r == LL_ERR_NO_MEMORY)
		return *result = NULL, r;
	if (r) {
		*result = ll_from_utf8(err);
		free(err);
	} else {
		*type = v.type;
		*result = value_text(&v);
		free_val(&v);
	}
	return *result ? r : LL_ERR_NO_MEMORY;
}

/* ---- the entry points ---- */

static int set_error(ll_job *j, const char *err)
{
	uint16_t *s = ll_from_utf8(err ? err : "");
	int r = s ? ll_setstr(ll_key(&j->exprs, 0, 1), s) : LL_ERR_NO_MEMORY;
	free(s);
	return r;
}

/* the expression of the handle; NULL with *r the code to answer */
static ll_item *expression(int32_t job, int32_t handle, ll_job **j, int *r)
{
	ll_item *it;
	*j = ll_job_get(job);
	it = *j && handle >= 1 ? ll_key(&(*j)->exprs, handle, 0) : NULL;
	*r = !*j ? LL_ERR_BAD_JOBHANDLE : !it ? LL_ERR_BAD_EXPRESSION : 0;
	return it;
}

/* evaluates the expression of the handle; an error is kept for LlExprError */
static int run(int32_t job, int32_t handle, int check, val *v)
{
	ll_job *j;
	int r;
	char *err;
	ll_item *it = expression(job, handle, &j, &r);
	if (!it)
		return r;
	r = evaluate(j, it->str, it->num, check, v, &err);
	if (r == LL_ERR_EXPRESSION)
		set_error(j, err);
	free(err);
	return r;
}

int32_t LlExprParseW(int32_t hLlJob, const uint16_t *lpExprText, int32_t bIncludeFields)
{
	ll_job *j = ll_job_get(hLlJob);
	ll_item *it;
	int32_t h = 1;
	char *err;
	val v;
	int r;
	if (!j)
		return 0;
	r = evaluate(j, lpExprText, bIncludeFields != 0, 1, &v, &err);
	set_error(j, err);
	free(err);
	if (r)
		return 0;
	free_val(&v);
	for (int i = 0; i < j->exprs.n; i++)
		if (j->exprs.v[i].key >= h)
			h = j->exprs.v[i].key + 1;
	if (!(it = ll_key(&j->exprs, h, 1)))
		return 0;
	it->num = bIncludeFields != 0;
	if (ll_setstr(it, lpExprText)) {
		j->exprs.n--;	/* the new entry is the last */
		return 0;
	}
	return h;
}

int32_t LlExprType(int32_t hLlJob, int32_t lpExpr)
{
	val v;
	int r = run(hLlJob, lpExpr, 1, &v);
	if (r)
		return r;
	free_val(&v);
	return v.type;
}

void LlExprErrorW(int32_t hLlJob, uint16_t *pszBuf, int32_t nBufSize)
{
	ll_job *j = ll_job_get(hLlJob);
	ll_item *it = j ? ll_key(&j->exprs, 0, 0) : NULL;
	ll_strout(pszBuf, nBufSize, it ? it->str : NULL);
}

void LlExprFree(int32_t hLlJob, int32_t lpExpr)
{
	ll_job *j;
	int r;
	ll_item *it = expression(hLlJob, lpExpr, &j, &r);
	if (it) {
		free(it->str);
		*it = j->exprs.v[--j->exprs.n];
	}
}

int32_t LlExprEvaluateW(int32_t hLlJob, int32_t lpExpr, uint16_t *pszBuf, int32_t nBufSize)
{
	val v;
	uint16_t *s;
	int r = run(hLlJob, lpExpr, 0, &v);
	if (r) {
		ll_strout(pszBuf, nBufSize, NULL);
		return r;
	}
	s = value_text(&v);
	free_val(&v);
	r = s ? ll_strout(pszBuf, nBufSize, s) : LL_ERR_NO_MEMORY;
	free(s);
	return r;
}

/* VARIANT (vt, three reserved words, then the value at offset 8): VT_R8 for numbers, VT_DATE
 * for dates, VT_BOOL for booleans, else VT_BSTR (a length-prefixed string, as the runtime frees
 * it). Mono does not marshal the managed ref object here, so only native callers get it. */
int32_t LlExprEvaluateVar(int32_t hLlJob, int32_t lpExpr, void *pVar, int32_t Reserved)
{
	unsigned char *var = pVar;
	uint16_t vt;
	val v;
	int r;
	if (!var)
		return LL_ERR_PARAMETER;
	if ((r = run(hLlJob, lpExpr, 0, &v)))
		return r;
	memset(var, 0, 16);
	if (v.type == T_DOUBLE || v.type == T_DATE) {
		vt = v.type == T_DOUBLE ? 5 : 7;
		memcpy(var + 8, &v.num, sizeof v.num);
	} else if (v.type == T_BOOL) {
		int16_t b = v.num ? -1 : 0;
		vt = 11;
		memcpy(var + 8, &b, sizeof b);
	} else {
		uint32_t bytes = (uint32_t)(ll_u16len(v.str) * sizeof *v.str);
		unsigned char *bstr = malloc(sizeof bytes + bytes + sizeof *v.str);
		if (!bstr) {
			free_val(&v);
			return LL_ERR_NO_MEMORY;
		}
		memcpy(bstr, &bytes, sizeof bytes);
		memcpy(bstr + sizeof bytes, v.str, bytes + sizeof *v.str);
		bstr += sizeof bytes;
		vt = 8;
		memcpy(var + 8, &bstr, sizeof bstr);
	}
	memcpy(var, &vt, sizeof vt);
	free_val(&v);
	return 0;
}
