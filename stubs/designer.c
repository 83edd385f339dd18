/* Stand-in for the List & Label 14 engine (cull14/culs14/cmll14), not the engine itself.
 * The designer: LlDefineLayout and the LlDesigner* calls. No window is shown and no person
 * works in it. The designer call opens the project (a new one of the given type where the file
 * is missing), sends "project loaded", asks the state of the added actions that are not
 * prohibited (as it does to show them), runs the designer's preview print job when the
 * designer-preview option is set, and closes as a person saving the project would: the
 * designer objects of LlOption.LLXInterface (llx.c) write their parameters into the project's
 * objects, LL_CMND_SAVEFILENAME goes out with the file name, the file is written, and the file
 * it last had open is recorded (last_file). While it runs (from the notifications)
 * LlDesignerFileOpen/FileSave/InvokeAction/RefreshWorkspace act on it; otherwise they answer
 * LL_ERR_INVALIDOPERATION.
 *
 * What the designer is told it keeps per job: prohibited and added actions, option strings.
 * Prohibited functions and objects that cannot be edited matter only to a person working in
 * it. */
#include "llx.h"

#include <ctype.h>
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

#define FILE_ALSONEW		0x8000		/* LL_FILE_ALSONEW */
#define DOM_CREATE		0x10000000	/* LlProjectOpen's file and access modes */
#define DOM_READWRITE		0x40000000
#define CMND_SELECTMENU		33		/* the notifications, as src/LL.cs */
#define CMND_SAVEFILENAME	61
#define NTFY_PROJECTLOADED	63
#define QUERY_DESIGNERACTIONSTATE 64
#define NTFY_DESIGNERPRINTJOB	72
#define ACTIONSTATE_DISABLED	2		/* LlActionState */
#define OPTION_DESIGNERPREVIEWPARAMETER 141
#define PREVIEW_WAIT_MS		120000		/* the longest wait for the preview job */

enum {	/* LlDesignerPrintJob */
	PJ_START_PREVIEW = 0, PJ_FINALIZE_PREVIEW = 4, PJ_PREVIEW_STATE = 6, PJ_RUNNING = 1
};

/* LlDesignerPrintJobInfo (src/lib/LlStructs.cs) */
typedef struct {
	int32_t nSize, nFunction;
	const uint16_t *pszProjectFileName, *pszOriginalProjectFileName;
	int32_t nPages;
	intptr_t hEvent;
} printjob;
#if INTPTR_MAX == INT64_MAX
_Static_assert(sizeof(printjob) == 40 && offsetof(printjob, nPages) == 24, "LlDesignerPrintJobInfo");
#endif

struct ll_dsg {
	ll_list prohibited;		/* prohibited actions: key = menu ID */
	ll_list actions;		/* added actions: key = ID */
	int running;
	int32_t type;			/* of the running designer's project */
	uint16_t *file;			/* its file; "" for a new one without a name */
};

static struct ll_dsg *dsg(ll_job *j)
{
	if (!j->dsg)
		j->dsg = calloc(1, sizeof *j->dsg);
	return j->dsg;
}

void ll_designer_free(ll_job *j)
{
	struct ll_dsg *d = j->dsg;
	if (!d)
		return;
	ll_list_clear(&d->prohibited);
	ll_list_clear(&d->actions);
	free(d->file);
	free(d);
	j->dsg = NULL;
}

static int exists(const uint16_t *path)
{
	char *p = ll_u16len(path) ? ll_to_utf8(path) : NULL;
	struct stat st;
	int r = p && !stat(p, &st) && S_ISREG(st.st_mode);
	free(p);
	return r;
}

/* ---- the designer's project ---- */

/* the value of the DOM object's property, malloc'd; NULL when it has none */
static uint16_t *dom_prop(int32_t h, const char *name)
{
	uint16_t *n = ll_from_utf8(name), *s = NULL;
	int size = n ? LlDomGetPropertyW(h, n, NULL, 0) : 0;
	if (size > 0 && (s = malloc(size * sizeof *s)) && LlDomGetPropertyW(h, n, s, size)) {
		free(s);
		s = NULL;
	}
	free(n);
	return s;
}

/* a named sub-object of the DOM object (0 when it cannot be had) */
static int32_t dom_object(int32_t h, const char *name)
{
	uint16_t *n = ll_from_utf8(name);
	int32_t sub = 0;
	if (!n || LlDomGetObjectW(h, n, &sub))
		sub = 0;
	free(n);
	return sub;
}

/* the designer objects among the items of the DOM list write their parameters into them; with
 * tables, also those among the fields of the tables' lines (in report containers too) */
static void llx_parameters_in(ll_job *j, int32_t list, int tables)
{
	static const char *const lines[] = { "Header", "Data", "Footer", "GroupHeader",
		"GroupFooter" };
	static const uint16_t key[] = { 'L', 'L', 'X', 'P', 'a', 'r', 'a', 'm', 'e', 't', 'e',
		'r', 's', 0 };
	int32_t n = 0, h, l, m, line, f;
	if (LlDomGetSubobjectCount(list, &n))
		return;
	for (int i = 0; i < n; i++) {
		uint16_t *name, *params, *now, *type;
		char *t;
		void *x;
		if (LlDomGetSubobject(list, i, &h))
			continue;
		if ((name = dom_prop(h, "ObjectTypeLLX"))) {
			params = dom_prop(h, "LLXParameters");
			if ((x = ll_llx_clone(j, name, params))) {
				if ((now = ll_llx_params(x)))
					LlDomSetPropertyW(h, key, now);
				free(now);
				ll_llx_release(x);
			}
			free(params);
			free(name);
		}
		type = tables ? dom_prop(h, "ObjectType") : NULL;
		t = type ? ll_to_utf8(type) : NULL;
		if (t && !strcmp(t, "ReportContainer") && (l = dom_object(h, "SubItems")))
			llx_parameters_in(j, l, 1);
		for (size_t k = 0; t && !strcmp(t, "Table") && k < sizeof lines / sizeof *lines; k++)
			for (int e = 0; (l = dom_object(dom_object(h, "Lines"), lines[k]))
			     && !LlDomGetSubobjectCount(l, &m) && e < m; e++)
				if (!LlDomGetSubobject(l, e, &line) && (f = dom_object(line, "Fields")))
					llx_parameters_in(j, f, 0);
		free(t);
		free(type);
	}
}

/* the designer objects among the page objects and in their tables' cells write their
 * parameters into them */
static void llx_parameters(ll_job *j)
{
	int32_t root;
	if (!LlDomGetProject(j->handle, &root))
		llx_parameters_in(j, dom_object(root, "Objects"), 1);
}

/* as a person saving it: SaveFilename with the name, then the file; a new project without a
 * name is not saved (a person would have to name it) */
static int save(ll_job *j)
{
	uint16_t *file = ll_u16dup(j->dsg->file);
	int r = file ? 0 : LL_ERR_NO_MEMORY;
	if (file && ll_u16len(file)) {
		llx_parameters(j);
		ll_notify(j->handle, CMND_SAVEFILENAME, (intptr_t)file);
		r = LlProjectSaveW(j->handle, file);
	}
	free(file);
	return r;
}

static int printjob_note(ll_job *j, int fn, const uint16_t *file, const uint16_t *original)
{
	printjob s = { sizeof s, fn, file, original, 0, 0 };
	return ll_notify(j->handle, NTFY_DESIGNERPRINTJOB, (intptr_t)&s);
}

/* The designer's preview: the project as it stands goes to a file of the same name in a
 * directory of its own under the temp path; the application prints it (on a job and thread of
 * its own) to the designer-preview file, the preview file of that name in its temp path. The
 * designer starts the job, waits while its state is "running", and finalizes it. */
static void preview(ll_job *j)
{
	const char *t = getenv("TMPDIR");
	char dir[4096], *file = ll_u16len(j->dsg->file) ? ll_to_utf8(j->dsg->file) : NULL, *path;
	const char *name = file ? (strrchr(file, '/') ? strrchr(file, '/') + 1 : file) : "Designer.lst";
	uint16_t *copy;
	size_t n;
	snprintf(dir, sizeof dir, "%s/ll14-designer-%d-%d", t && *t ? t : "/tmp", (int)getpid(),
		(int)j->handle);
	mkdir(dir, 0700);
	n = strlen(dir) + strlen(name) + 2;
	if ((path = malloc(n))) {
		snprintf(path, n, "%s/%s", dir, name);
		if ((copy = ll_from_utf8(path)) && !LlProjectSaveW(j->handle, copy)) {
			printjob_note(j, PJ_START_PREVIEW, copy, j->dsg->file);
			for (int ms = 0; ms < PREVIEW_WAIT_MS && printjob_note(j, PJ_PREVIEW_STATE, copy,
			     j->dsg->file) == PJ_RUNNING; ms += 10)
				usleep(10000);
			printjob_note(j, PJ_FINALIZE_PREVIEW, copy, j->dsg->file);
		}
		free(copy);
		unlink(path);
		free(path);
	}
	rmdir(dir);
	free(file);
}

/* The designer, closing, records the file it last had open as the value "LastFile" of the key
 * HKEY_CURRENT_USER\Software\evrilix\CMBTLL\<process name>. The current user's keys are
 * Mono's (Microsoft.Win32.Registry): a directory per key, named in lower case, under
 * $HOME/.mono/registry/CurrentUser, with the key's values in values.xml. The process name is
 * Mono's Process.ProcessName: the program name Mono was given, without its directory and
 * without ".exe", ".bat" or ".com". */
static void last_file(const uint16_t *file)
{
	const char *(*prgname)(void) = (const char *(*)(void))dlsym(RTLD_DEFAULT,
		"monoeg_g_get_prgname");
	const char *home = getenv("HOME"), *name = prgname ? prgname() : NULL, *e;
	char *path, *value = ll_to_utf8(file), *c;
	size_t n;
	FILE *f;
	if (name && strrchr(name, '/'))
		name = strrchr(name, '/') + 1;
	if (!home || !name || !value || !(path = malloc(strlen(home) + strlen(name) + 80))) {
		free(value);
		return;
	}
	n = strlen(name);
	if (n >= 4 && (!strcmp(name + n - 4, ".exe") || !strcmp(name + n - 4, ".bat")
	    || !strcmp(name + n - 4, ".com")))
		n -= 4;
	sprintf(path, "%s/.mono/registry/CurrentUser/software/evrilix/cmbtll/%.*s", home, (int)n,
		name);
	for (c = path + strlen(path) - n; *c; c++)
		*c = (char)tolower((unsigned char)*c);
	for (c = path + strlen(home) + 1; (c = strchr(c, '/')); *c++ = '/') {
		*c = 0;
		mkdir(path, 0700);
	}
	mkdir(path, 0700);
	strcat(path, "/values.xml");
	if ((f = fopen(path, "w"))) {
		fputs("<values>\n<value name=\"LastFile\"\ntype=\"string\">", f);
		for (c = value; *c; c++) {
			e = *c == '&' ? "&amp;" : *c == '<' ? "&lt;" : *c == '>' ? "&gt;" : NULL;
			if (e)
				fputs(e, f);
			else
				fputc(*c, f);
		}
		fputs("</value>\n</values>\n", f);
		fclose(f);
	}
	free(path);
	free(value);
}

int32_t LlDefineLayoutW(int32_t hLlJob, intptr_t hWnd, const uint16_t *pszTitle, int32_t nObjType,
	const uint16_t *pszObjName)
{
	ll_job *j = ll_job_get(hLlJob);
	struct ll_dsg *d = j ? dsg(j) : NULL;
	struct ll_obj *project;		/* the job's DOM project, put aside while the designer runs */
	uint16_t *projfile;
	int projrw, type = nObjType & 0x0F, there = exists(pszObjName), r;
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	if (!d)
		return LL_ERR_NO_MEMORY;
	if (d->running)
		return LL_ERR_INVALIDOPERATION;
	if (type < 1 || type > 3)
		return LL_ERR_BAD_PROJECTTYPE;
	free(d->file);
	if (!(d->file = ll_u16dup(pszObjName)))
		return LL_ERR_NO_MEMORY;
	project = j->project;
	projfile = j->projfile;
	projrw = j->projrw;
	j->project = NULL;
	j->projfile = NULL;
	r = LlProjectOpenW(hLlJob, type, pszObjName, (there ? 0 : DOM_CREATE) | DOM_READWRITE);
	if (!r) {
		d->running = 1;
		d->type = type;
		ll_notify(hLlJob, NTFY_PROJECTLOADED, 0);
		for (int i = 0; i < d->actions.n; i++)
			if (!ll_key(&d->prohibited, d->actions.v[i].key, 0))
				ll_notify(hLlJob, QUERY_DESIGNERACTIONSTATE,
					(intptr_t)((uint32_t)d->actions.v[i].key << 16));
		if (ll_option(j, OPTION_DESIGNERPREVIEWPARAMETER))
			preview(j);
		r = save(j);
		d->running = 0;
		LlProjectClose(hLlJob);
		last_file(d->file);
	}
	j->project = project;
	j->projfile = projfile;
	j->projrw = projrw;
	return r;
}

/* ---- calls on the running designer ---- */

static struct ll_dsg *running(int32_t job, ll_job **jp, int *err)
{
	ll_job *j = ll_job_get(job);
	*jp = j;
	*err = !j ? LL_ERR_BAD_JOBHANDLE : j->dsg && j->dsg->running ? 0 : LL_ERR_INVALIDOPERATION;
	return *err ? NULL : j->dsg;
}

/* opens another project in the designer (a new one where the file is missing and the flags
 * have LL_FILE_ALSONEW) */
int32_t LlDesignerFileOpenW(int32_t hLlJob, const uint16_t *pszFilename, int32_t nFlags)
{
	ll_job *j;
	int r, there = exists(pszFilename);
	struct ll_dsg *d = running(hLlJob, &j, &r);
	uint16_t *file;
	if (!d)
		return r;
	if (!there && !(nFlags & FILE_ALSONEW))
		return LL_ERR_CFGNOTFOUND;
	if (!ll_u16len(pszFilename))
		return LL_ERR_PARAMETER;
	if (!(file = ll_u16dup(pszFilename)))
		return LL_ERR_NO_MEMORY;
	if ((r = LlProjectOpenW(hLlJob, d->type, file, (there ? 0 : DOM_CREATE) | DOM_READWRITE))) {
		free(file);	/* the designer goes on with its project as last saved */
		if (LlProjectOpenW(hLlJob, d->type, d->file, (exists(d->file) ? 0 : DOM_CREATE)
		    | DOM_READWRITE))
			d->running = 0;
		return r;
	}
	free(d->file);
	d->file = file;
	ll_notify(hLlJob, NTFY_PROJECTLOADED, 0);
	return 0;
}

int32_t LlDesignerFileSaveW(int32_t hLlJob, int32_t nFlags)
{
	ll_job *j;
	int r;
	return running(hLlJob, &j, &r) ? save(j) : r;
}

/* an added action: carried out as a click on it would be, if the application says it is
 * enabled and it is not prohibited */
int32_t LlDesignerInvokeAction(int32_t hLlJob, int32_t menuId)
{
	ll_job *j;
	int r;
	struct ll_dsg *d = running(hLlJob, &j, &r);
	if (!d)
		return r;
	if (!ll_key(&d->actions, menuId, 0))
		return LL_ERR_PARAMETER;
	if (ll_key(&d->prohibited, menuId, 0) || ll_notify(hLlJob, QUERY_DESIGNERACTIONSTATE,
	    (intptr_t)((uint32_t)menuId << 16)) == ACTIONSTATE_DISABLED)
		return 0;
	ll_notify(hLlJob, CMND_SELECTMENU, menuId);
	return 0;
}

/* the workspace is drawn anew: nothing is on screen */
int32_t LlDesignerRefreshWorkspace(int32_t hLlJob)
{
	ll_job *j;
	int r;
	running(hLlJob, &j, &r);
	return r;
}

/* ---- what the designer is told ---- */

int32_t LlDesignerProhibitFunctionW(int32_t hLlJob, const uint16_t *pszFunction)
{
	return ll_job_get(hLlJob) ? 0 : LL_ERR_BAD_JOBHANDLE;
}

int32_t LlDesignerProhibitEditingObjectW(int32_t hLlJob, const uint16_t *pszObject)
{
	return ll_job_get(hLlJob) ? 0 : LL_ERR_BAD_JOBHANDLE;
}

/* menu ID 0 allows all actions again */
int32_t LlDesignerProhibitAction(int32_t hLlJob, int32_t nMenuID)
{
	ll_job *j = ll_job_get(hLlJob);
	struct ll_dsg *d = j ? dsg(j) : NULL;
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	if (!d)
		return LL_ERR_NO_MEMORY;
	if (!nMenuID)
		ll_list_clear(&d->prohibited);
	return !nMenuID || ll_key(&d->prohibited, nMenuID, 1) ? 0 : LL_ERR_NO_MEMORY;
}

/* ID 0 removes the added actions */
int32_t LlDesignerAddActionW(int32_t hLlJob, int32_t nID, int32_t nFlags,
	const uint16_t *pszMenuText, const uint16_t *pszMenuHierarchy,
	const uint16_t *pszTooltipText, int32_t nIcon, int32_t lpPtr)
{
	ll_job *j = ll_job_get(hLlJob);
	struct ll_dsg *d = j ? dsg(j) : NULL;
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	if (!d)
		return LL_ERR_NO_MEMORY;
	if (!nID)
		ll_list_clear(&d->actions);
	return !nID || ll_key(&d->actions, nID, 1) ? 0 : LL_ERR_NO_MEMORY;
}

int32_t LlDesignerSetOptionStringW(int32_t hLlJob, int32_t nIndex, const uint16_t *pszBuffer)
{
	ll_job *j = ll_job_get(hLlJob);
	return j ? ll_setstr(ll_key(&j->dsgoptstr, nIndex, 1), pszBuffer) : LL_ERR_BAD_JOBHANDLE;
}

int32_t LlDesignerGetOptionStringW(int32_t hLlJob, int32_t nIndex, uint16_t *pszBuffer,
	int32_t nBufSize)
{
	ll_job *j = ll_job_get(hLlJob);
	ll_item *it = j ? ll_key(&j->dsgoptstr, nIndex, 0) : NULL;
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	return ll_strout(pszBuffer, nBufSize, it ? it->str : NULL);
}
