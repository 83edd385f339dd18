/* Stand-in for the List & Label 14 engine (cull14/culs14/cmll14), not the engine itself.
 * Data binding: the table structure a job is given, and, while a list prints, which table of
 * the project the engine wants the records of.
 *
 * The structure: LlDbAddTable(id, display) adds a table (id NULL or "": clears the whole
 * structure), LlDbAddTableRelation(child, parent, id, display) a relation from the parent table
 * to the child table, LlDbAddTableSortOrder(table, id, display) a sort order of a table,
 * LlDbSetMasterTable(id) the master table (the program defines its records as variables, one
 * report each; NULL or "": none). Names compare case-insensitively; an entry passed again gets
 * the new display name.
 *
 * The project's tables: the items of type "Table" in the list "SubItems" of the project's report
 * containers (page objects of type "ReportContainer") are its root tables, in order; the items of
 * type "Table" in a table item's own "SubItems" are that table's child tables. A table item names
 * its table with the DOM's properties (ListLabelDomSubItemTable):
 *	TableID		the table
 *	RelationID	the relation through which the table is reached from its parent item's table
 *			(a root table: from the master table); where it is not set, the first
 *			relation passed from that table to this one (none for a root table without
 *			master table, or for "LLStaticTable", the static table)
 *	SortOrderID	the sort order it prints in (or SortOrder); "" for none
 * or, where neither TableID nor RelationID is set, with SourceTablePath: steps separated by '.',
 * the first a table, each next a relation from the table before it, or a child table of it (then
 * the first relation passed to it), e.g. "Customers", "Customers.CustomerOrders" or
 * "Customers.Orders". An item that names no table is not one of the tables.
 *
 * The print: where tables have been passed when the print starts, the engine goes through the
 * project's tables, beginning with the first root table. LlPrintFields, after it has printed a
 * line of a table that has child tables, makes the first child table current and answers
 * LL_WRN_TABLECHANGE. LlPrintFieldsEnd ends the current table: the next child table of the same
 * parent becomes current (LL_WRN_TABLECHANGE), else the parent again (0); at the root level the
 * next root table (LL_WRN_TABLECHANGE), and after the last one the first one again, for the
 * next report (0). A table's lines show the fields its data lines name (the Contents of their
 * fields), and each LlPrintFieldsEnd writes the end line of the table it ends.
 * LlPrintDbGetRootTableCount counts the root tables; LlPrintDbGetCurrentTable,
 * LlPrintDbGetCurrentTableRelation and LlPrintDbGetCurrentTableSortOrder answer the current
 * table's names (the complete path of a table: the tables from the root, or from the master table
 * where a root table is reached from it, to it, joined by '.'). A table or relation that the
 * project names and the structure lacks is answered by these calls with the error
 * LL_ERR_NODATA (-55, as the component names it: the data lacks the table), a sort order that
 * the table lacks with LL_ERR_UNKNOWNSORTORDER. Without tables passed none of this happens: the
 * print is a plain list, and the calls answer 0 and "". */
#include "ll14stub.h"

#include <stdlib.h>
#include <string.h>

#define LL_ERR_NODATA	(-55)	/* the component's LLException.LL_ERR_NODATA */

int32_t LlPrintGetCurrentPage(int32_t hLlJob);	/* print.c: < 0 when the job is not printing */

/* entries of the structure: up to four strings, the first `keys` of them the entry's key */
typedef struct { uint16_t *s[4]; } db_row;
typedef struct { db_row *v; int n; } db_rows;

typedef struct {	/* a table of the printed project */
	uint16_t *table, *relation, *sort;
	uint16_t *text;			/* the Contents of its data lines' fields, one a line */
	const ll_obj *obj;		/* its item in the printed project */
	int err, relerr, sorterr;	/* what the calls answer instead of its table, relation,
					 * sort order: 0 or an error */
	int parent, next, child;	/* items: its parent, its next sibling, its first child; -1 */
} db_item;

struct ll_db {
	db_rows tables;			/* id, display name */
	db_rows rels;			/* id, child, parent, display name */
	db_rows sorts;			/* table, id, display name */
	uint16_t *master;
	db_item *items;			/* the printed project's tables, in depth-first order */
	int nitems, cur, on;		/* the current item (-1: none); tables were passed */
};

static const uint16_t stat_table[] = { 'L', 'L', 'S', 't', 'a', 't', 'i', 'c', 'T', 'a', 'b',
	'l', 'e', 0 };

/* ---- the structure ---- */

static void rows_clear(db_rows *r)
{
	for (int i = 0; i < r->n; i++)
		for (int k = 0; k < 4; k++)
			free(r->v[i].s[k]);
	free(r->v);
	r->v = NULL;
	r->n = 0;
}

/* the entry whose first `keys` strings are k[], NULL when none */
static db_row *row_find(const db_rows *r, int keys, const uint16_t *const *k)
{
	for (int i = 0; i < r->n; i++) {
		int m = 0;
		while (m < keys && !ll_u16cmp(r->v[i].s[m], k[m], 0))
			m++;
		if (m == keys)
			return &r->v[i];
	}
	return NULL;
}

/* adds the entry of n strings v[] (NULL reads as ""), or replaces the one of the same key */
static int row_put(db_rows *r, int keys, int n, const uint16_t *const *v)
{
	db_row *row = row_find(r, keys, v), *nv;
	uint16_t *s[4] = { NULL };
	int ok = 1;
	for (int i = 0; i < n; i++)
		ok = ok && (s[i] = ll_u16dup(v[i]));
	if (ok && !row && (ok = (nv = realloc(r->v, (r->n + 1) * sizeof *nv)) != NULL)) {
		r->v = nv;
		row = memset(&r->v[r->n++], 0, sizeof *row);
	}
	for (int i = 0; i < n; i++) {
		free(ok ? row->s[i] : s[i]);
		if (ok)
			row->s[i] = s[i];
	}
	return ok ? 0 : LL_ERR_NO_MEMORY;
}

static void items_clear(struct ll_db *d)
{
	for (int i = 0; i < d->nitems; i++) {
		free(d->items[i].table);
		free(d->items[i].relation);
		free(d->items[i].sort);
		free(d->items[i].text);
	}
	free(d->items);
	d->items = NULL;
	d->nitems = 0;
	d->cur = -1;
}

void ll_db_free(ll_job *j)
{
	struct ll_db *d = j->db;
	if (!d)
		return;
	rows_clear(&d->tables);
	rows_clear(&d->rels);
	rows_clear(&d->sorts);
	free(d->master);
	items_clear(d);
	free(d);
	j->db = NULL;
}

/* the job's structure, made on first use; *r the code to answer when there is none */
static struct ll_db *db(int32_t job, int *r)
{
	ll_job *j = ll_job_get(job);
	if (j && !j->db && (j->db = calloc(1, sizeof *j->db)))
		j->db->cur = -1;
	*r = !j ? LL_ERR_BAD_JOBHANDLE : !j->db ? LL_ERR_NO_MEMORY : 0;
	return j ? j->db : NULL;
}

int32_t LlDbAddTableW(int32_t hLlJob, const uint16_t *pszTableID, const uint16_t *pszDisplayName)
{
	int r;
	struct ll_db *d = db(hLlJob, &r);
	const uint16_t *v[] = { pszTableID, pszDisplayName };
	if (r)
		return r;
	if (ll_u16len(pszTableID))
		return row_put(&d->tables, 1, 2, v);
	rows_clear(&d->tables);
	rows_clear(&d->rels);
	rows_clear(&d->sorts);
	free(d->master);
	d->master = NULL;
	return 0;
}

int32_t LlDbAddTableRelationW(int32_t hLlJob, const uint16_t *pszTableID,
	const uint16_t *pszParentTableID, const uint16_t *pszRelationID,
	const uint16_t *pszRelationDisplayName)
{
	int r;
	struct ll_db *d = db(hLlJob, &r);
	const uint16_t *v[] = { pszRelationID, pszTableID, pszParentTableID, pszRelationDisplayName };
	if (r)
		return r;
	if (!ll_u16len(pszTableID) || !ll_u16len(pszParentTableID) || !ll_u16len(pszRelationID))
		return LL_ERR_PARAMETER;
	return row_put(&d->rels, 3, 4, v);
}

int32_t LlDbAddTableSortOrderW(int32_t hLlJob, const uint16_t *pszTableID,
	const uint16_t *pszSortOrderID, const uint16_t *pszSortOrderDisplayName)
{
	int r;
	struct ll_db *d = db(hLlJob, &r);
	const uint16_t *v[] = { pszTableID, pszSortOrderID, pszSortOrderDisplayName };
	if (r)
		return r;
	if (!ll_u16len(pszTableID) || !ll_u16len(pszSortOrderID))
		return LL_ERR_PARAMETER;
	return row_put(&d->sorts, 2, 3, v);
}

int32_t LlDbSetMasterTableW(int32_t hLlJob, const uint16_t *pszTableID)
{
	int r;
	struct ll_db *d = db(hLlJob, &r);
	uint16_t *s = NULL;
	if (r)
		return r;
	if (ll_u16len(pszTableID) && !(s = ll_u16dup(pszTableID)))
		return LL_ERR_NO_MEMORY;
	free(d->master);
	d->master = s;
	return 0;
}

/* ---- the printed project's tables ---- */

/* the relation from table `from` (any: NULL) of id `id` (any: NULL) to table `to` (any: NULL) */
static db_row *relation(const struct ll_db *d, const uint16_t *from, const uint16_t *id,
	const uint16_t *to)
{
	for (int i = 0; i < d->rels.n; i++) {
		db_row *x = &d->rels.v[i];
		if ((!id || !ll_u16cmp(x->s[0], id, 0)) && (!to || !ll_u16cmp(x->s[1], to, 0))
		    && (!from || !ll_u16cmp(x->s[2], from, 0)))
			return x;
	}
	return NULL;
}

/* follows a SourceTablePath: *table its last table (malloc'd), *rel the relation to it (NULL for
 * one step); 0, or LL_ERR_NODATA where a step is no relation from the table before it nor a
 * child table of it (*table is then that step) */
static int walk(const struct ll_db *d, const uint16_t *path, uint16_t **table, db_row **rel)
{
	uint16_t *buf = ll_u16dup(path), *step, *next;
	const uint16_t *cur;
	int r = 0;
	*rel = NULL;
	*table = NULL;
	if (!buf)
		return LL_ERR_NO_MEMORY;
	for (cur = step = buf; step; step = next) {
		db_row *x;
		for (next = step; *next && *next != '.'; next++)
			;
		next = *next ? (*next = 0, next + 1) : NULL;
		if (step == buf)
			continue;
		if (!(x = relation(d, cur, step, NULL)) && !(x = relation(d, cur, NULL, step))) {
			cur = step;
			r = LL_ERR_NODATA;
			break;
		}
		cur = x->s[1];
		*rel = x;
	}
	*table = ll_u16dup(cur);
	free(buf);
	return *table ? r : LL_ERR_NO_MEMORY;
}

/* the Contents of the fields of the item's data lines, one a line */
static uint16_t *text_of(const ll_obj *o)
{
	const ll_obj *data = ll_obj_named(ll_obj_named(o, "Lines"), "Data");
	uint16_t *t = calloc(1, sizeof *t), *x;
	size_t n = 0;
	for (int i = 0; t && i < ll_obj_count(data); i++) {
		const ll_obj *f = ll_obj_named(ll_obj_item(data, i), "Fields");
		for (int k = 0; t && k < ll_obj_count(f); k++) {
			const uint16_t *c = ll_obj_prop(ll_obj_item(f, k), "Contents");
			size_t m = ll_u16len(c);
			if (!(x = realloc(t, (n + m + 2) * sizeof *t))) {
				free(t);
				return NULL;
			}
			t = x;
			memcpy(t + n, c, m * sizeof *t);
			n += m;
			t[n++] = '\n';
			t[n] = 0;
		}
	}
	return t;
}

/* appends the table that item o names, a child of item parent (-1: a root table): its index,
 * -1 when o names no table (or out of memory) */
static int add_item(struct ll_db *d, const ll_obj *o, int parent)
{
	const uint16_t *tid = ll_obj_prop(o, "TableID"), *rid = ll_obj_prop(o, "RelationID"),
		*sort = ll_obj_prop(o, "SortOrderID"), *path = ll_obj_prop(o, "SourceTablePath");
	const uint16_t *from = parent >= 0 ? d->items[parent].table : d->master;
	const uint16_t *key[2];
	uint16_t *walked = NULL;
	db_row *rel = NULL;
	db_item it = { .parent = parent, .next = -1, .child = -1 }, *v;
	if (!ll_u16len(sort))
		sort = ll_obj_prop(o, "SortOrder");
	if (ll_u16len(tid) || ll_u16len(rid)) {
		if (ll_u16len(rid) && !(rel = relation(d, from, rid, ll_u16len(tid) ? tid : NULL)))
			it.relerr = LL_ERR_NODATA;
		if (!ll_u16len(tid))
			tid = rel ? rel->s[1] : NULL;
	} else if (ll_u16len(path)) {
		if ((it.err = walk(d, path, &walked, &rel)) == LL_ERR_NO_MEMORY)
			return -1;
		tid = walked;
	} else {
		return -1;
	}
	if (!rel && !it.relerr && from && ll_u16len(tid)
	    && !(rel = relation(d, from, NULL, tid)) && parent >= 0 && ll_u16cmp(tid, stat_table, 0))
		it.relerr = LL_ERR_NODATA;	/* a child table that no relation reaches */
	key[0] = tid;
	key[1] = sort;
	if (!it.err && !row_find(&d->tables, 1, key))
		it.err = LL_ERR_NODATA;
	if (ll_u16len(sort) && !row_find(&d->sorts, 2, key))
		it.sorterr = LL_ERR_UNKNOWNSORTORDER;
	it.table = ll_u16dup(tid);
	it.relation = ll_u16dup(rel ? rel->s[0] : it.relerr ? rid : NULL);
	it.sort = ll_u16dup(sort);
	it.text = text_of(o);
	it.obj = o;
	free(walked);
	v = it.table && it.relation && it.sort && it.text
	  ? realloc(d->items, (d->nitems + 1) * sizeof *v) : NULL;
	if (!v) {
		free(it.table);
		free(it.relation);
		free(it.sort);
		free(it.text);
		return -1;
	}
	d->items = v;
	d->items[d->nitems] = it;
	return d->nitems++;
}

static int is_table(const ll_obj *o)
{
	static const uint16_t table[] = { 'T', 'a', 'b', 'l', 'e', 0 };
	return !ll_u16cmp(ll_obj_type(o), table, 0);
}

/* adds the tables of a list of items, children of item parent (-1: root tables); *last is the
 * item added before them at their level (-1: none) */
static void add_items(struct ll_db *d, const ll_obj *list, int parent, int *last)
{
	for (int i = 0; i < ll_obj_count(list); i++) {
		const ll_obj *o = ll_obj_item(list, i);
		int k, none = -1;
		if (!is_table(o) || (k = add_item(d, o, parent)) < 0)
			continue;
		if (*last >= 0)
			d->items[*last].next = k;
		else if (parent >= 0)
			d->items[parent].child = k;
		*last = k;
		add_items(d, ll_obj_named(o, "SubItems"), k, &none);
	}
}

void ll_db_start(ll_job *j, const ll_obj *project)
{
	static const uint16_t container[] = { 'R', 'e', 'p', 'o', 'r', 't', 'C', 'o', 'n', 't', 'a',
		'i', 'n', 'e', 'r', 0 };
	struct ll_db *d = j->db;
	const ll_obj *objs = ll_obj_named(project, "Objects");
	int last = -1;
	if (!d)
		return;
	items_clear(d);
	d->on = d->tables.n > 0;
	for (int i = 0; d->on && i < ll_obj_count(objs); i++)
		if (!ll_u16cmp(ll_obj_type(ll_obj_item(objs, i)), container, 0))
			add_items(d, ll_obj_named(ll_obj_item(objs, i), "SubItems"), -1, &last);
	d->cur = d->nitems ? 0 : -1;
}

/* ---- what a print asks ---- */

static struct ll_db *bound(ll_job *j)
{
	return j->db && j->db->on && j->db->cur >= 0 ? j->db : NULL;
}

int ll_db_field(ll_job *j, const uint16_t *name)
{
	struct ll_db *d = bound(j);
	return !d || ll_mentions(d->items[d->cur].text, name,
		ll_option(j, LL_OPTION_VARSCASESENSITIVE) != 0);
}

int ll_db_fields(ll_job *j)
{
	struct ll_db *d = bound(j);
	if (!d || d->items[d->cur].child < 0)
		return 0;
	d->cur = d->items[d->cur].child;
	return LL_WRN_TABLECHANGE;
}

int ll_db_fields_end(ll_job *j)
{
	struct ll_db *d = bound(j);
	db_item *it = d ? &d->items[d->cur] : NULL;
	if (!d)
		return 0;
	if (it->next >= 0) {
		d->cur = it->next;
		return LL_WRN_TABLECHANGE;
	}
	d->cur = it->parent >= 0 ? it->parent : 0;
	return 1;
}

const ll_obj *ll_db_table(ll_job *j)
{
	struct ll_db *d = bound(j);
	return d ? d->items[d->cur].obj : NULL;
}

/* the current table of a printing job; NULL (and *r 0) when there is none, *r an error when
 * the job does not print */
static db_item *current(int32_t job, int *r)
{
	ll_job *j = ll_job_get(job);
	struct ll_db *d;
	*r = LlPrintGetCurrentPage(job);
	*r = *r < 0 ? *r : 0;
	d = !*r ? bound(j) : NULL;
	return d ? &d->items[d->cur] : NULL;
}

int32_t LlPrintDbGetRootTableCount(int32_t hLlJob)
{
	int r, n = 0;
	ll_job *j = ll_job_get(hLlJob);
	current(hLlJob, &r);
	for (int i = 0; !r && j->db && j->db->on && i < j->db->nitems; i++)
		n += j->db->items[i].parent < 0;
	return r ? r : n;
}

int32_t LlPrintDbGetCurrentTableW(int32_t hLlJob, uint16_t *pszTableID, int32_t nTableIDLength,
	int32_t bCompletePath)
{
	int r, k = 0;
	db_item *it = current(hLlJob, &r), *root;
	struct ll_db *d;
	const uint16_t *part[65];
	size_t n = 0;
	uint16_t *path, *p;
	if (r || (it && it->err))
		return r ? r : it->err;
	if (!it || !bCompletePath)
		return ll_strout(pszTableID, nTableIDLength, it ? it->table : NULL);
	d = ll_job_get(hLlJob)->db;
	for (root = it; k < 64; root = &d->items[root->parent]) {
		part[k++] = root->table;
		if (root->parent < 0)
			break;
	}
	if (ll_u16len(root->relation) && d->master)	/* reached from the master table */
		part[k++] = d->master;
	for (int i = 0; i < k; i++)
		n += ll_u16len(part[i]) + 1;
	if (!(p = path = malloc(n * sizeof *path)))
		return LL_ERR_NO_MEMORY;
	while (k--) {
		size_t m = ll_u16len(part[k]);
		memcpy(p, part[k], m * sizeof *p);
		p += m;
		*p++ = k ? '.' : 0;
	}
	r = ll_strout(pszTableID, nTableIDLength, path);
	free(path);
	return r;
}

int32_t LlPrintDbGetCurrentTableRelationW(int32_t hLlJob, uint16_t *pszRelationID,
	int32_t nRelationIDLength)
{
	int r;
	db_item *it = current(hLlJob, &r);
	if (r || (it && (it->err || it->relerr)))
		return r ? r : it->err ? it->err : it->relerr;
	return ll_strout(pszRelationID, nRelationIDLength, it ? it->relation : NULL);
}

int32_t LlPrintDbGetCurrentTableSortOrderW(int32_t hLlJob, uint16_t *pszSortOrderID,
	int32_t nSortOrderIDLength)
{
	int r;
	db_item *it = current(hLlJob, &r);
	if (r || (it && (it->err || it->sorterr)))
		return r ? r : it->err ? it->err : it->sorterr;
	return ll_strout(pszSortOrderID, nSortOrderIDLength, it ? it->sort : NULL);
}
