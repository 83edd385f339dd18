/* Stand-in for the List & Label 14 engine (cull14/culs14/cmll14), not the engine itself.
 * Project parameters, sort orders, printer files, file extensions, sketches and the job's
 * other settings.
 * - Project parameters: defaults (LlSetDefaultProjectParameter) and values set for printing
 *   (LlPrintSetProjectParameter), each with its flags; names compare without case. Printing
 *   reads the value set for printing, else the project's, else the default; evaluated, a
 *   value whose flags do not say LL_PRJPARAM_VALUE (0x20000000, LlProjectParameterFlag.Value)
 *   is a formula (expr.c).
 * - Sort orders: defined in order; the sort order of a print is the first one defined, as
 *   nobody chose another.
 * - Printer files: a project's printer configuration is a text file named like the project
 *   with the printer extension of its type (LL_OPTIONSTR_*_PRNEXT, by default lbp, lsp, crp),
 *   beside it or in the directory of LlSetPrinterDefaultsDir. It has a section per page kind,
 *   [FirstPage] and [OtherPages], with lines Key=Value: Device (the printer), and the DEVMODE
 *   fields that its dmFields marks (Orientation, PaperSize, Copies, FormName, ...).
 *   Where a project has none, the default printer is $PRINTER (else none).
 * - Sketches: a sketch file (extension lbv, lsv, crv by default) holds the project's first
 *   lines: the stand-in's picture of it. */
#include "ll14stub.h"

#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

int32_t LlSetOptionStringW(int32_t hLlJob, int32_t nIndex, const uint16_t *pszBuffer);	/* core.c */

#define LL_PRJPARAM_VALUE	0x20000000
#define LL_PRINTERCONFIG_SAVE	1
#define LL_PRINTERCONFIG_RESTORE 2

/* keys of ll_job.settings */
enum { SET_PRNDIR = 1, SET_PRINTPROJECT = 2, SET_SKETCHEXT = 10 /* + project type */ };

/* ---- project parameters ---- */

static int set_param(int32_t job, int print, const uint16_t *name, const uint16_t *value,
	int32_t flags)
{
	ll_job *j = ll_job_get(job);
	ll_item *it;
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	if (!ll_u16len(name))
		return LL_ERR_PARAMETER;
	if (!(it = ll_name(print ? &j->prnprojparams : &j->projparams, name, 0, 1)))
		return LL_ERR_NO_MEMORY;
	it->num = flags;
	return ll_setstr(it, value);
}

int32_t LlSetDefaultProjectParameterW(int32_t hLlJob, const uint16_t *sParameter,
	const uint16_t *sValue, int32_t nFlags)
{
	return set_param(hLlJob, 0, sParameter, sValue, nFlags);
}

int32_t LlGetDefaultProjectParameterW(int32_t hLlJob, const uint16_t *sParameter,
	uint16_t *pszBuffer, int32_t nBufSize, int32_t *pnFlags)
{
	ll_job *j = ll_job_get(hLlJob);
	ll_item *it = j ? ll_name(&j->projparams, sParameter, 0, 0) : NULL;
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	if (!it)
		return LL_ERR_UNKNOWNPROPERTY;
	if (pnFlags)
		*pnFlags = it->num;
	return ll_strout(pszBuffer, nBufSize, it->str);
}

int32_t LlPrintSetProjectParameterW(int32_t hLlJob, const uint16_t *sParameter,
	const uint16_t *sValue, int32_t nFlags)
{
	return set_param(hLlJob, 1, sParameter, sValue, nFlags);
}

/* a parameter of the project's "ProjectParameters" (as ListLabelDomProjectParameter keeps
 * them): its "Contents" (malloc'd) and "Flags"; NULL when the project has none */
static uint16_t *project_param(const ll_obj *o, const uint16_t *name, int32_t *flags)
{
	ll_obj *params = ll_obj_named(o, "ProjectParameters");
	for (int i = 0; i < ll_obj_count(params); i++) {
		ll_obj *it = ll_obj_item(params, i);
		const uint16_t *n = ll_obj_prop(it, "Name"), *f = ll_obj_prop(it, "Flags");
		char *text;
		if (!n || ll_u16cmp(n, name, 0))
			continue;
		*flags = (text = ll_to_utf8(f)) ? (int32_t)strtol(text, NULL, 0) : 0;
		free(text);
		return ll_u16dup(ll_obj_prop(it, "Contents"));
	}
	return NULL;
}

/* The value set for printing, else the project's (the project being printed, else the one
 * open by LlProjectOpen), else the default. pnFlags comes as a value (the import declares an
 * int): it is not written to. */
int32_t LlPrintGetProjectParameterW(int32_t hLlJob, const uint16_t *sParameter, int32_t bEvaluated,
	uint16_t *pszBuffer, int32_t nBufSize, int32_t pnFlags)
{
	ll_job *j = ll_job_get(hLlJob);
	ll_item *it = j ? ll_name(&j->prnprojparams, sParameter, 0, 0) : NULL, *printed;
	uint16_t *value = NULL, *result;
	int32_t flags = 0;
	int r, type;
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	if (!it) {
		printed = ll_key(&j->settings, SET_PRINTPROJECT, 0);
		ll_obj *o = printed && ll_u16len(printed->str) ? ll_project_load(printed->str) : NULL;
		value = o || j->project ? project_param(o ? o : j->project, sParameter, &flags) : NULL;
		ll_obj_free(o);
	}
	if (!it && !value && !(it = ll_name(&j->projparams, sParameter, 0, 0)))
		return LL_ERR_UNKNOWNPROPERTY;
	if (it && !(value = ll_u16dup(it->str)))
		return LL_ERR_NO_MEMORY;
	flags = it ? it->num : flags;
	if (!bEvaluated || flags & LL_PRJPARAM_VALUE || !ll_u16len(value)) {
		r = ll_strout(pszBuffer, nBufSize, value);
	} else if (!(r = ll_expr_eval(j, value, 0, 0, &result, &type))) {
		r = ll_strout(pszBuffer, nBufSize, result);
		free(result);
	} else {
		free(result);
		ll_strout(pszBuffer, nBufSize, NULL);
	}
	free(value);
	return r;
}

/* ---- sort orders ---- */

int32_t LlDefineSortOrderStart(int32_t hLlJob)
{
	ll_job *j = ll_job_get(hLlJob);
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	ll_list_clear(&j->sortorders);
	return 0;
}

int32_t LlDefineSortOrderW(int32_t hLlJob, const uint16_t *pszIdentifier, const uint16_t *pszText)
{
	ll_job *j = ll_job_get(hLlJob);
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	if (!ll_u16len(pszIdentifier))
		return LL_ERR_PARAMETER;
	return ll_setstr(ll_name(&j->sortorders, pszIdentifier, 1, 1), pszText);
}

int32_t LlPrintGetSortOrderW(int32_t hLlJob, uint16_t *pszBuffer, int32_t nBufSize)
{
	ll_job *j = ll_job_get(hLlJob);
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	return ll_strout(pszBuffer, nBufSize, j->sortorders.n ? j->sortorders.v[0].name : NULL);
}

/* ---- file names: the project's, its printer file's and its sketch's ---- */

enum { EXT_PROJECT, EXT_PRINTER, EXT_SKETCH };

static const char *const default_ext[4][3] = {
	{ NULL }, { "lbl", "lbp", "lbv" }, { "lst", "lsp", "lsv" }, { "crd", "crp", "crv" }
};
/* LL_OPTIONSTR_LABEL/LIST/CARD_PRJEXT and _PRNEXT */
static const int ext_option[4][2] = { { 0 }, { 0, 2 }, { 6, 8 }, { 3, 5 } };

/* LL_PROJECT_LABEL, _LIST or _CARD without the flags LlProject may add; 0 for none */
static int project_type(int32_t nObjType)
{
	int type = nObjType & 0xFF;
	return type >= 1 && type <= 3 ? type : 0;
}

static const uint16_t *no_dot(const uint16_t *ext)
{
	return ext && *ext == '.' ? ext + 1 : ext;
}

static char *extension(ll_job *j, int type, int which)
{
	const uint16_t *ext;
	ll_item *it;
	if (which == EXT_SKETCH)
		ext = (it = ll_key(&j->settings, SET_SKETCHEXT + type, 0)) ? it->str : NULL;
	else
		ext = ll_option_str(j, ext_option[type][which]);
	ext = no_dot(ext);
	return ll_u16len(ext) ? ll_to_utf8(ext) : strdup(default_ext[type][which]);
}

/* the project's path with the extension of the printer or sketch file (UTF-8, malloc'd);
 * a printer file goes into the printer directory where one is set */
static char *companion(ll_job *j, int type, const uint16_t *project, int which)
{
	char *path = ll_to_utf8(project), *ext = extension(j, type, which), *name, *dot, *r = NULL;
	ll_item *dir = ll_key(&j->settings, SET_PRNDIR, 0);
	if (path && ext) {
		name = strrchr(path, '/') ? strrchr(path, '/') + 1 : path;
		if ((dot = strrchr(name, '.')) && dot != name)
			*dot = 0;
		if (which == EXT_PRINTER && dir && ll_u16len(dir->str)) {
			char *d = ll_to_utf8(dir->str), *base = d ? ll_cat3(name, ".", ext) : NULL;
			if (base)
				r = ll_cat3(d, d[strlen(d) - 1] == '/' ? "" : "/", base);
			free(d);
			free(base);
		} else {
			r = ll_cat3(path, ".", ext);
		}
	}
	free(path);
	free(ext);
	return r;
}

/* ---- printer configurations: two pages of Key=Value entries ---- */

static const char *const page_names[2] = { "FirstPage", "OtherPages" };

typedef struct {
	ll_list page[2];	/* name = key, str = value */
} prncfg;

static void cfg_clear(prncfg *c)
{
	ll_list_clear(&c->page[0]);
	ll_list_clear(&c->page[1]);
}

static int cfg_set(ll_list *l, const char *key, const char *value)
{
	uint16_t *k = ll_from_utf8(key), *v = ll_from_utf8(value);
	int r = k && v ? ll_setstr(ll_name(l, k, 0, 1), v) : LL_ERR_NO_MEMORY;
	free(k);
	free(v);
	return r;
}

/* reads a printer file: 0, or -1 when it is missing or holds no printer configuration */
static int cfg_load(const char *path, prncfg *c)
{
	FILE *f = fopen(path, "r");
	char line[4096];
	int page = -1, sections = 0;
	memset(c, 0, sizeof *c);
	if (!f)
		return -1;
	while (fgets(line, sizeof line, f)) {
		char *eq;
		line[strcspn(line, "\r\n")] = 0;
		if (line[0] == '[') {
			page = !strcmp(line, "[FirstPage]") ? 0 : !strcmp(line, "[OtherPages]") ? 1 : -1;
			sections += page >= 0;
		} else if (page >= 0 && (eq = strchr(line, '='))) {
			*eq = 0;
			cfg_set(&c->page[page], line, eq + 1);
		}
	}
	fclose(f);
	if (!sections)
		cfg_clear(c);
	return sections ? 0 : -1;
}

static int cfg_save(const char *path, const uint16_t *project, const prncfg *c)
{
	FILE *f = fopen(path, "w");
	char *p = ll_to_utf8(project);
	int r = 0;
	if (!f || !p) {
		free(p);
		if (f)
			fclose(f);
		return LL_ERR_SAVEPRINTERCFG;
	}
	fprintf(f, "; printer configuration of %s (List & Label 14 engine stand-in)\n", p);
	for (int i = 0; i < 2; i++) {
		if (!c->page[i].n)
			continue;
		fprintf(f, "[%s]\n", page_names[i]);
		for (int k = 0; k < c->page[i].n && !r; k++) {
			char *key = ll_to_utf8(c->page[i].v[k].name), *value = ll_to_utf8(c->page[i].v[k].str);
			if (key && value)
				fprintf(f, "%s=%s\n", key, value);
			else
				r = LL_ERR_NO_MEMORY;
			free(key);
			free(value);
		}
	}
	free(p);
	return fclose(f) && !r ? LL_ERR_SAVEPRINTERCFG : r;
}

/* the default printer's configuration */
static int cfg_default(prncfg *c)
{
	const char *printer = getenv("PRINTER");
	memset(c, 0, sizeof *c);
	return cfg_set(&c->page[0], "Device", printer ? printer : "");
}

/* DEVMODEW as the managed DEVMODE lays it out (Win32's): the fields dmFields marks */
static const struct { const char *key; int32_t bit; int offset; } dm_fields[] = {
	{ "Orientation", 0x1, 76 }, { "PaperSize", 0x2, 78 }, { "PaperLength", 0x4, 80 },
	{ "PaperWidth", 0x8, 82 }, { "Scale", 0x10, 84 }, { "Copies", 0x100, 86 },
	{ "DefaultSource", 0x200, 88 }, { "PrintQuality", 0x400, 90 }, { "Color", 0x800, 92 },
	{ "Duplex", 0x1000, 94 }, { "YResolution", 0x2000, 96 }, { "TTOption", 0x4000, 98 },
	{ "Collate", 0x8000, 100 }
};
#define DM_FORMNAME		0x10000
#define DM_SIZE_OFFSET		68
#define DM_FIELDS_OFFSET	72
#define DM_FORMNAME_OFFSET	102
#define DM_NAME_CHARS		32

/* a name field of 32 characters, not always NUL-terminated: as UTF-8 */
static char *dm_name(const unsigned char *dm, int offset)
{
	uint16_t name[DM_NAME_CHARS + 1];
	memcpy(name, dm + offset, DM_NAME_CHARS * sizeof *name);
	name[DM_NAME_CHARS] = 0;
	return ll_to_utf8(name);
}

static int cfg_devmode(ll_list *l, const unsigned char *dm)
{
	uint16_t size;
	int32_t fields;
	char num[16], *form;
	int r;
	memcpy(&size, dm + DM_SIZE_OFFSET, sizeof size);
	if (size < DM_FIELDS_OFFSET + sizeof fields)
		return LL_ERR_PARAMETER;
	memcpy(&fields, dm + DM_FIELDS_OFFSET, sizeof fields);
	snprintf(num, sizeof num, "0x%X", (unsigned)fields);
	r = cfg_set(l, "Fields", num);
	for (size_t i = 0; i < sizeof dm_fields / sizeof *dm_fields && !r; i++) {
		int16_t v;
		if (!(fields & dm_fields[i].bit) || dm_fields[i].offset + sizeof v > size)
			continue;
		memcpy(&v, dm + dm_fields[i].offset, sizeof v);
		snprintf(num, sizeof num, "%d", v);
		r = cfg_set(l, dm_fields[i].key, num);
	}
	if (!r && fields & DM_FORMNAME && size >= DM_FORMNAME_OFFSET + 2 * DM_NAME_CHARS) {
		r = (form = dm_name(dm, DM_FORMNAME_OFFSET)) ? cfg_set(l, "FormName", form)
		  : LL_ERR_NO_MEMORY;
		free(form);
	}
	return r;
}

/* the job and project of a printer-file call; 0 or the code to answer */
static int check(int32_t job, int32_t nObjType, const uint16_t *project, ll_job **j, int *type)
{
	if (!(*j = ll_job_get(job)))
		return LL_ERR_BAD_JOBHANDLE;
	if (!(*type = project_type(nObjType)))
		return LL_ERR_BAD_PROJECTTYPE;
	return ll_u16len(project) ? 0 : LL_ERR_PARAMETER;
}

int32_t LlSetPrinterInPrinterFile(int32_t hLlJob, int32_t nObjType, const uint16_t *pszObjName,
	int32_t nPrinter, const uint16_t *pszPrinter, const void *pDevMode)
{
	ll_job *j;
	int type, r = check(hLlJob, nObjType, pszObjName, &j, &type);
	char *path, *device;
	prncfg c;
	if (r)
		return r;
	if (nPrinter < -1 || nPrinter > 1)
		return LL_ERR_PARAMETER;
	device = ll_u16len(pszPrinter) ? ll_to_utf8(pszPrinter)
	       : pDevMode ? dm_name(pDevMode, 0) : strdup("");
	if (!device || !(path = companion(j, type, pszObjName, EXT_PRINTER))) {
		free(device);
		return LL_ERR_NO_MEMORY;
	}
	if (!*device)
		r = LL_ERR_PARAMETER;	/* no printer named */
	cfg_load(path, &c);
	for (int page = 0; page < 2 && !r; page++) {
		if (nPrinter != -1 && nPrinter != page)
			continue;
		ll_list_clear(&c.page[page]);	/* a new printer, with its own settings */
		r = cfg_set(&c.page[page], "Device", device);
		if (!r && pDevMode)
			r = cfg_devmode(&c.page[page], pDevMode);
	}
	if (!r)
		r = cfg_save(path, pszObjName, &c);
	cfg_clear(&c);
	free(device);
	free(path);
	return r;
}

int32_t LlSetPrinterToDefaultW(int32_t hLlJob, int32_t nObjType, const uint16_t *pszObjName)
{
	ll_job *j;
	int type, r = check(hLlJob, nObjType, pszObjName, &j, &type);
	char *path;
	if (r)
		return r;
	if (!(path = companion(j, type, pszObjName, EXT_PRINTER)))
		return LL_ERR_NO_MEMORY;
	if (unlink(path) && errno != ENOENT)
		r = LL_ERR_SAVEPRINTERCFG;
	free(path);
	return r;
}

int32_t LlSetPrinterDefaultsDirW(int32_t hLlJob, const uint16_t *pszDir)
{
	ll_job *j = ll_job_get(hLlJob);
	return j ? ll_setstr(ll_key(&j->settings, SET_PRNDIR, 1), pszDir) : LL_ERR_BAD_JOBHANDLE;
}

int ll_print_project(ll_job *j, int32_t type, const uint16_t *project)
{
	ll_item *it = ll_key(&j->settings, SET_PRINTPROJECT, 1);
	if (!it)
		return LL_ERR_NO_MEMORY;
	it->num = project_type(type);
	return ll_setstr(it, project);
}

uint16_t *ll_printer_device(ll_job *j, int32_t type, const uint16_t *project, int page)
{
	char *path = project_type(type) ? companion(j, project_type(type), project, EXT_PRINTER)
		   : NULL;
	const uint16_t *device = NULL;
	uint16_t *r;
	ll_item *it;
	prncfg c;
	if (!path || cfg_load(path, &c))
		cfg_default(&c);
	free(path);
	for (page = page ? 1 : 0; page >= 0 && !device; page--)
		if ((it = ll_name(&c.page[page], (const uint16_t *)u"Device", 0, 0)))
			device = it->str;
	r = ll_u16dup(device);
	cfg_clear(&c);
	return r;
}

/* works on the printer file of the project being printed */
int32_t LlPrintCopyPrinterConfigurationW(int32_t hLlJob, const uint16_t *lpszFilename,
	int32_t nFunction)
{
	ll_job *j = ll_job_get(hLlJob);
	ll_item *project = j ? ll_key(&j->settings, SET_PRINTPROJECT, 0) : NULL;
	char *prn, *file;
	prncfg c;
	int r;
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	if (!project || !ll_u16len(project->str) || !project->num)
		return LL_ERR_NOT_YET_PRINTING;
	if (!ll_u16len(lpszFilename)
	    || (nFunction != LL_PRINTERCONFIG_SAVE && nFunction != LL_PRINTERCONFIG_RESTORE))
		return LL_ERR_PARAMETER;
	prn = companion(j, project->num, project->str, EXT_PRINTER);
	file = ll_to_utf8(lpszFilename);
	memset(&c, 0, sizeof c);
	if (!prn || !file)
		r = LL_ERR_NO_MEMORY;
	else if (nFunction == LL_PRINTERCONFIG_SAVE)	/* the project's printers to the file */
		r = cfg_load(prn, &c) && cfg_default(&c) ? LL_ERR_NO_MEMORY
		  : cfg_save(file, project->str, &c);
	else						/* and back */
		r = cfg_load(file, &c) ? LL_ERR_NOPRINTERCFG : cfg_save(prn, project->str, &c);
	cfg_clear(&c);
	free(prn);
	free(file);
	return r;
}

/* ---- file extensions and sketches ---- */

int32_t LlSetFileExtensionsW(int32_t hLlJob, int32_t nObjType, const uint16_t *pszObjectExt,
	const uint16_t *pszPrinterExt, const uint16_t *pszSketchExt)
{
	ll_job *j = ll_job_get(hLlJob);
	int type = project_type(nObjType), r = 0;
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	if (!type)
		return LL_ERR_BAD_PROJECTTYPE;
	/* an extension not given stays as it is */
	if (ll_u16len(no_dot(pszObjectExt)))
		r = LlSetOptionStringW(hLlJob, ext_option[type][EXT_PROJECT], no_dot(pszObjectExt));
	if (!r && ll_u16len(no_dot(pszPrinterExt)))
		r = LlSetOptionStringW(hLlJob, ext_option[type][EXT_PRINTER], no_dot(pszPrinterExt));
	if (!r && ll_u16len(no_dot(pszSketchExt)))
		r = ll_setstr(ll_key(&j->settings, SET_SKETCHEXT + type, 1), no_dot(pszSketchExt));
	return r;
}

#define SKETCH_LINES 40

int32_t LlCreateSketchW(int32_t hLlJob, int32_t nObjType, const uint16_t *lpszObjName)
{
	ll_job *j;
	int type, r = check(hLlJob, nObjType, lpszObjName, &j, &type), lines = 0;
	char *project, *sketch, line[4096];
	FILE *in, *out;
	if (r)
		return r;
	project = ll_to_utf8(lpszObjName);
	sketch = companion(j, type, lpszObjName, EXT_SKETCH);
	if (!project || !sketch) {
		r = LL_ERR_NO_MEMORY;
	} else if (!(in = fopen(project, "r"))) {
		r = LL_ERR_CFGNOTFOUND;
	} else {
		if (!(out = fopen(sketch, "w"))) {
			r = LL_ERR_SAVECFG;
		} else {
			fprintf(out, "; sketch of %s (List & Label 14 engine stand-in: its first lines)\n",
				project);
			while (lines < SKETCH_LINES && fgets(line, sizeof line, in)) {
				fputs(line, out);
				lines += strchr(line, '\n') != NULL;
			}
			if (fclose(out))
				r = LL_ERR_SAVECFG;
		}
		fclose(in);
	}
	free(project);
	free(sketch);
	return r;
}

/* ---- viewer and controls ---- */

/* keeps the viewer actions switched off; 0 switches them all on again */
int32_t LlViewerProhibitAction(int32_t hLlJob, int32_t nMenuID)
{
	ll_job *j = ll_job_get(hLlJob);
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	if (!nMenuID) {
		ll_list_clear(&j->viewerprohibit);
		return 0;
	}
	return ll_key(&j->viewerprohibit, nMenuID, 1) ? 0 : LL_ERR_NO_MEMORY;
}

/* a window whose controls would take project files: there are no windows here to take over,
 * so a window and known flags (LL_CTL_ADDTOSYSMENU, _ALSOCHILDREN, _CONVERTCONTROLS) are
 * checked and nothing more */
int32_t LlAddCtlSupportW(intptr_t hWnd, int32_t nFlags, const uint16_t *pszInifile)
{
	if (!hWnd || nFlags & ~(4 | 16 | 65536))
		return LL_ERR_PARAMETER;
	return 0;
}
