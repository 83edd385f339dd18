/* Stand-in for the List & Label 14 engine (cull14/culs14/cmll14), not the engine itself.
 * Declarations shared by the stand-in's files. Codes and option numbers are those of
 * LlConst (src/cmbtll14.cs). */
#ifndef LL14STUB_H
#define LL14STUB_H

#include <stddef.h>
#include <stdint.h>

/* helpers are not exported; only the entry points the managed code imports are */
#define LL_HIDDEN __attribute__((visibility("hidden")))

enum {
	LL_ERR_BAD_JOBHANDLE = -1,
	LL_ERR_BAD_PROJECTTYPE = -3,
	LL_ERR_ALREADY_PRINTING = -6,
	LL_ERR_NOT_YET_PRINTING = -7,
	LL_ERR_NO_PROJECT = -10,
	LL_ERR_NO_PREVIEWFILES = -17,
	LL_ERR_PARAMETER = -18,
	LL_ERR_BAD_EXPRESSION = -19,
	LL_ERR_CFGNOTFOUND = -22,
	LL_ERR_EXPRESSION = -23,
	LL_ERR_CFGBADFILE = -24,
	LL_ERR_UNKNOWNOBJECT = -27,
	LL_ERR_UNKNOWNVARIABLE = -35,
	LL_ERR_UNKNOWNFIELD = -36,
	LL_ERR_UNKNOWNSORTORDER = -37,
	LL_ERR_NOPRINTERCFG = -38,
	LL_ERR_SAVEPRINTERCFG = -39,
	LL_ERR_NOVALIDPAGES = -41,
	LL_ERR_BUFFERTOOSMALL = -44,
	LL_ERR_CANNOTCREATETEMPFILE = -46,
	LL_ERR_UNKNOWNPROPERTY = -56,
	LL_ERR_INVALIDOPERATION = -57,
	LL_ERR_CFGFOUND = -59,
	LL_ERR_SAVECFG = -60,
	LL_ERR_USER_ABORTED = -99,
	LL_ERR_NO_MEMORY = -102,
	LL_WRN_TABLECHANGE = -996,
	LL_WRN_REPEAT_DATA = -998,
	LL_ERR_STG_NOSTORAGE = -1000,
	LL_ERR_STG_WRITE = -1003,
	LL_ERR_STG_BADHANDLE = -1005,
	LL_ERR_STG_BADJOB = -1007,
	LL_ERR_STG_ACCESSDENIED = -1008,
	LL_ERR_STG_CANNOTGETMETAFILE = -1010
};

#define LL_TEXT				0x10000000
#define LL_NUMERIC			0x08000000
#define LL_TYPEMASK			0x7FF00000
#define LL_DRAWING_HBITMAP		0x20000004
#define LL_DRAWING_HEMETA		0x20000006

#define LL_OPTION_CALLBACKPARAMETER	7
#define LL_OPTION_VARSCASESENSITIVE	46
#define LL_OPTION_LANGUAGE		52
#define LL_OPTION_LCID			65

/* UTF-16 strings (uint16_t, not wchar_t); a NULL string reads as "" */
LL_HIDDEN size_t ll_u16len(const uint16_t *s);
LL_HIDDEN uint16_t *ll_u16dup(const uint16_t *s);
/* 0 when equal; cs = case-sensitive (else ASCII, Latin-1, Greek and Cyrillic letters fold) */
LL_HIDDEN int ll_u16cmp(const uint16_t *a, const uint16_t *b, int cs);
/* Output into a caller's buffer of size characters: copies at most size-1 characters and
 * a NUL; returns 0, or LL_ERR_BUFFERTOOSMALL when truncated. With buf NULL or size <= 0
 * nothing is written and the size needed (length + 1) is returned. */
LL_HIDDEN int ll_strout(uint16_t *buf, int32_t size, const uint16_t *s);
LL_HIDDEN int ll_strout8(uint16_t *buf, int32_t size, const char *utf8);
/* malloc'd conversions (NULL when out of memory) */
LL_HIDDEN char *ll_to_utf8(const uint16_t *s);
LL_HIDDEN uint16_t *ll_from_utf8(const char *s);

/* An ordered list of entries, keyed either by an int (options) or by a name. */
typedef struct ll_item {
	uint16_t *name;		/* NULL for int-keyed entries */
	int32_t key;		/* option index */
	int32_t num;		/* int value; type or flags of a named entry */
	uint16_t *str;		/* string value; contents of a named entry */
	intptr_t handle;	/* handle given to a *ExtHandle definition, else 0 */
} ll_item;
typedef struct ll_list {
	ll_item *v;
	int n, cap;
} ll_list;

/* find the entry; with add, append a zeroed one when missing (NULL when out of memory) */
LL_HIDDEN ll_item *ll_key(ll_list *l, int32_t key, int add);
LL_HIDDEN ll_item *ll_name(ll_list *l, const uint16_t *name, int cs, int add);
/* replace the entry's string by a copy of s: 0, or LL_ERR_NO_MEMORY (also when it is NULL) */
LL_HIDDEN int ll_setstr(ll_item *it, const uint16_t *s);
LL_HIDDEN void ll_list_clear(ll_list *l);

typedef int (*ll_callback)(int nMsg, intptr_t lParam, int lUserParam);

/* One job; handles count from 1. Handle -1 holds the option defaults (not a job). */
typedef struct ll_job {
	int32_t handle;
	ll_list opt, optstr;			/* LlSetOption, LlSetOptionString */
	ll_list prnopt, prnoptstr;		/* LlPrintSetOption, LlPrintSetOptionString */
	ll_list vars, fields, chartfields;	/* name, str = contents, num = type */
	ll_list sumvars, uservars;
	ll_callback callback;
	/* plain.c */
	ll_list xparams;			/* LlXSetParameter */
	ll_list projparams, prnprojparams;	/* name, str = value, num = flags */
	ll_list dsgoptstr;			/* LlDesignerSetOptionString (designer.c) */
	/* project.c: the project open by LlProjectOpen, its file, opened read-write */
	struct ll_obj *project;
	uint16_t *projfile;
	int projrw;
	/* expr.c, rtf.c, misc.c */
	ll_list exprs;		/* key = expression handle: str = its text, num = bIncludeFields;
				 * key 0: str = the last expression error */
	ll_list rtfs;		/* key = RTF object handle: str = its text */
	ll_list sortorders;	/* name = identifier, str = text */
	ll_list settings;	/* misc.c's keys: printer directory, sketch extensions, printed project */
	ll_list viewerprohibit;	/* key = a viewer action switched off */
	struct ll_prn *prn;	/* print.c: print state, freed by ll_print_free */
	struct ll_dsg *dsg;	/* designer.c: the designer's state, freed by ll_designer_free */
	struct ll_db *db;	/* db.c: data structure (LlDb*) and printed tables, freed by ll_db_free */
} ll_job;

LL_HIDDEN ll_job *ll_job_get(int32_t job);		/* NULL when unknown or closed */
/* the job's own value if set, else the default under job -1, else 0 / "" */
LL_HIDDEN int32_t ll_option(ll_job *j, int32_t idx);
LL_HIDDEN const uint16_t *ll_option_str(ll_job *j, int32_t idx);
/* send a notification to the job's callback, with LL_OPTION_CALLBACKPARAMETER as the
 * user parameter; returns the callback's answer, 0 when there is no callback */
LL_HIDDEN int ll_notify(int32_t job, int msg, intptr_t lparam);

/* Printing (print.c) and preview files (storage.c). Output is UTF-8 text: a job is the line
 * LL_PRN_MAGIC, header lines "Key: value", then pages, each from a line "--- Page <n> ---" to the
 * next page or to the job's last line "--- End of job ... ---" / "--- Aborted ... ---"; a page
 * line starting with '@' is a page option "@<option number>: value" (not page text). Values
 * are escaped: backslash, tab, CR and LF as \\ \t \r \n. A file may hold several jobs. */
#define LL_PRN_MAGIC		"List & Label 14 stand-in output, format 1"
#define LL_PRN_PRINTER		"List & Label stand-in printer"
#define LL_PRN_PAGE_W		827	/* page size in 1/100 inch (A4), one pixel each */
#define LL_PRN_PAGE_H		1169
LL_HIDDEN void ll_print_free(ll_job *j);		/* the job's print state (LlJobClose) */
/* malloc'd path of the printer's stand-in file for a project base name; makes its directory */
LL_HIDDEN char *ll_printer_file(const char *base);
/* a libgdiplus function (GdiplusStartup done), NULL when the library cannot be loaded;
 * LL_GDIP(int, GdipGetDC, (void *, intptr_t *)); declares and sets the pointer GdipGetDC */
LL_HIDDEN void *ll_gdip(const char *name);
#define LL_GDIP(ret, name, args)	ret (*name) args = (ret (*) args)ll_gdip(#name)
/* draws lines of text, each in a box (left, top, width, height) below the last, on a device
 * context (storage.c) */
LL_HIDDEN int ll_draw_lines(intptr_t hDC, const uint16_t *const *lines, int n, const float box[4],
	float size, int unit);

/* The designer (designer.c) and the designer objects of LlOption.LLXInterface (llx.c) */
LL_HIDDEN void ll_designer_free(ll_job *j);		/* the job's designer state (LlJobClose) */
/* a print draws the project's page object o of type "LLX:<name>": the matching designer object,
 * given o's stored parameters, is shown on the device context in the rectangle */
LL_HIDDEN void ll_llx_show(ll_job *j, const struct ll_obj *o, intptr_t hdc, int32_t left,
	int32_t top, int32_t right, int32_t bottom);

/* Project tree (project.c). A project file holds a tree of objects, each with a type, string
 * properties, named sub-objects and an ordered list of sub-objects. The root's type is
 * "Project"; its property "ProjectType" holds the LL_PROJECT_ number (1 label, 2 list, 3 card);
 * the page objects are the list of its named sub-object "Objects". Every object's name is its
 * property "Name". Names compare case-insensitively. */
typedef struct ll_obj ll_obj;
LL_HIDDEN ll_obj *ll_project_load(const uint16_t *path);	/* NULL when missing or unreadable */
LL_HIDDEN void ll_obj_free(ll_obj *o);				/* frees a tree of ll_project_load */
LL_HIDDEN const uint16_t *ll_obj_type(const ll_obj *o);
LL_HIDDEN const uint16_t *ll_obj_prop(const ll_obj *o, const char *name);	/* NULL when not set */
LL_HIDDEN ll_obj *ll_obj_named(const ll_obj *o, const char *name);		/* NULL when none */
LL_HIDDEN int ll_obj_count(const ll_obj *o);
LL_HIDDEN ll_obj *ll_obj_item(const ll_obj *o, int index);
/* name occurs in s as a whole identifier, not as part of a longer (dotted) name; a name
 * ending in '*' matches any name it begins */
LL_HIDDEN int ll_mentions(const uint16_t *s, const uint16_t *name, int cs);
/* name occurs in a property value of o or of an object below it */
LL_HIDDEN int ll_obj_mentions(const ll_obj *o, const uint16_t *name, int cs);
/* fn(ctx, value) for each property called name of o and of the objects below it */
LL_HIDDEN void ll_obj_each(const ll_obj *o, const char *name,
	void (*fn)(void *, const uint16_t *), void *ctx);
/* a + b + c, malloc'd (NULL when out of memory) */
LL_HIDDEN char *ll_cat3(const char *a, const char *b, const char *c);
LL_HIDDEN void ll_project_close(ll_job *j);	/* closes the job's project (LlProjectClose) */

/* Data binding (db.c): the table structure of LlDb* and, while a list prints, the project's tables
 * (the rules at db.c's top). Without tables passed the hooks change nothing. */
LL_HIDDEN void ll_db_free(ll_job *j);			/* LlJobClose */
LL_HIDDEN void ll_db_start(ll_job *j, const ll_obj *project);	/* the print start */
/* LlPrintFields: does the current table's line show the field (1 or 0); after a line: 0, or
 * LL_WRN_TABLECHANGE where a child table becomes current */
LL_HIDDEN int ll_db_field(ll_job *j, const uint16_t *name);
LL_HIDDEN int ll_db_fields(ll_job *j);
/* LlPrintFieldsEnd: 0 without tables (a plain list), else the current table ended: 1, or
 * LL_WRN_TABLECHANGE where the next table begins */
LL_HIDDEN int ll_db_fields_end(ll_job *j);
/* while printing: the current table's item in the printed project, NULL without tables passed */
LL_HIDDEN const ll_obj *ll_db_table(ll_job *j);

/* Expressions (expr.c): evaluates the text over the job's variables, and fields with fields != 0;
 * with check != 0 only parses and checks it, as LlExprParse does. Answers 0 with *result the value as text and *type its LL_EXPRTYPE_, or LL_ERR_EXPRESSION with
 * *result the error text, or LL_ERR_NO_MEMORY with *result NULL. *result is malloc'd. */
LL_HIDDEN int ll_expr_eval(ll_job *j, const uint16_t *text, int fields, int check,
	uint16_t **result, int *type);
/* numbers as expressions write them (C notation, whatever the locale): text to number (0, or -1
 * when it is none; "" is 0), and a number to malloc'd text (NULL when out of memory) */
LL_HIDDEN int ll_number_of(const char *s, double *d);
LL_HIDDEN uint16_t *ll_number_text(double d);

/* Printer files (misc.c). A project's printer configuration is a text file beside it (or in the
 * directory of LlSetPrinterDefaultsDir) named with the printer extension of its type. */
/* the print start tells which project (and type) the job prints: LlPrintCopyPrinterConfiguration
 * works on its printer file, LlPrintGetProjectParameter reads its parameters; NULL ends that */
LL_HIDDEN int ll_print_project(ll_job *j, int32_t type, const uint16_t *project);
/* the printer (device name) of page 0 (first) or 1 (the others) that the project's printer file
 * names, else the default printer ($PRINTER, else ""); malloc'd, NULL when out of memory */
LL_HIDDEN uint16_t *ll_printer_device(ll_job *j, int32_t type, const uint16_t *project, int page);

#endif
