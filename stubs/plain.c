/* Stand-in for the List & Label 14 engine (cull14/culs14/cmll14), not the engine itself.
 * Plain answers, grouped by area: the calls answer like an engine with nothing to do.
 * A call on a job answers LL_ERR_BAD_JOBHANDLE for an unknown job, else 0 (done, nothing
 * to report); string getters give "" by the ll_strout rules; a getter with a setter
 * gives back what was set; dialogs, which need a person, return 0 and leave their
 * buffers as they came in. */
#include "ll14stub.h"

#include <stdio.h>
#include <stdlib.h>

static int plain(int32_t job)
{
	return ll_job_get(job) ? 0 : LL_ERR_BAD_JOBHANDLE;
}

static int plain_str(int32_t job, uint16_t *buf, int32_t size)
{
	return ll_job_get(job) ? ll_strout(buf, size, NULL) : LL_ERR_BAD_JOBHANDLE;
}

/* 1 for a known job: nothing filters or hides anything */
static int yes(int32_t job)
{
	return ll_job_get(job) ? 1 : LL_ERR_BAD_JOBHANDLE;
}

/* ---- printing ---- */

int32_t LlPrintStartW(int32_t hLlJob, int32_t nObjType, const uint16_t *pszObjName,
	int32_t nPrintOptions, int32_t dummy) { return plain(hLlJob); }
int32_t LlPrintWithBoxStartW(int32_t hLlJob, int32_t nObjType, const uint16_t *pszObjName,
	int32_t nPrintOptions, int32_t nBoxType, intptr_t hWnd,
	const uint16_t *pszTitle) { return plain(hLlJob); }
int32_t LlPrint(int32_t hLlJob) { return plain(hLlJob); }
int32_t LlPrintAbort(int32_t hLlJob) { return plain(hLlJob); }
int32_t LlPrintCheckLineFit(int32_t hLlJob) { return ll_job_get(hLlJob) != NULL; }
int32_t LlPrintEnd(int32_t hLlJob, int32_t nPages) { return plain(hLlJob); }
int32_t LlPrintFields(int32_t hLlJob) { return plain(hLlJob); }
int32_t LlPrintFieldsEnd(int32_t hLlJob) { return plain(hLlJob); }
int32_t LlPrintGetCurrentPage(int32_t hLlJob) { return plain(hLlJob); }
int32_t LlPrintGetItemsPerPage(int32_t hLlJob) { return plain(hLlJob); }
int32_t LlPrintGetItemsPerTable(int32_t hLlJob) { return plain(hLlJob); }
int32_t LlPrintGetRemainingItemsPerTableW(int32_t hLlJob,
	const uint16_t *pszField) { return plain(hLlJob); }
int32_t LlPrintGetRemainingSpacePerTableW(int32_t hLlJob, const uint16_t *sFieldName,
	int32_t nDimension) { return plain(hLlJob); }
int32_t LlPrintSetBoxTextW(int32_t hLlJob, const uint16_t *szText,
	int32_t nPercentage) { return plain(hLlJob); }
int32_t LlPrintUpdateBox(int32_t hLlJob) { return plain(hLlJob); }
int32_t LlPrintEnableObjectW(int32_t hLlJob, const uint16_t *pszObjectName,
	int32_t bEnable) { return plain(hLlJob); }
int32_t LlPrintGetColumnInfoW(int32_t hLlJob, const uint16_t *pszObjectName, int32_t nCol,
	void *pCol) { return plain(hLlJob); }
int32_t LlPrintResetObjectStates(int32_t hLlJob) { return plain(hLlJob); }
int32_t LlPrintResetProjectState(int32_t hLlJob) { return plain(hLlJob); }
int32_t LlPrintIsVariableUsedW(int32_t hLlJob, const uint16_t *VarName) { return yes(hLlJob); }
int32_t LlPrintIsFieldUsedW(int32_t hLlJob, const uint16_t *pszFieldName) { return yes(hLlJob); }
int32_t LlPrintIsChartFieldUsedW(int32_t hLlJob,
	const uint16_t *pszFieldName) { return yes(hLlJob); }
int32_t LlPrintDeclareChartRow(int32_t hLlJob, int32_t nFlags) { return plain(hLlJob); }
int32_t LlPrintGetChartObjectCount(int32_t hLlJob, int32_t nType) { return plain(hLlJob); }
int32_t LlPrintGetFilterExpressionW(int32_t hLlJob, uint16_t *pszBuffer,
	int32_t nBufSize) { return plain_str(hLlJob, pszBuffer, nBufSize); }
int32_t LlPrintWillMatchFilter(int32_t hLlJob) { return yes(hLlJob); }
int32_t LlPrintDidMatchFilter(int32_t hLlJob) { return yes(hLlJob); }
int32_t LlDefineSortOrderStart(int32_t hLlJob) { return plain(hLlJob); }
int32_t LlDefineSortOrderW(int32_t hLlJob, const uint16_t *pszIdentifier,
	const uint16_t *pszText) { return plain(hLlJob); }
int32_t LlPrintGetSortOrderW(int32_t hLlJob, uint16_t *pszBuffer,
	int32_t nBufSize) { return plain_str(hLlJob, pszBuffer, nBufSize); }

/* ---- printers ---- */

int32_t LlPrintGetPrinterInfoW(int32_t hLlJob, uint16_t *pszPrn, int32_t nPrnLen, uint16_t *pszPort,
	int32_t nPortLen)
{
	int r = plain_str(hLlJob, pszPrn, nPrnLen);
	return r < 0 ? r : plain_str(hLlJob, pszPort, nPortLen);
}
int32_t LlPrintOptionsDialogW(int32_t hLlJob, intptr_t hWnd,
	const uint16_t *pszText) { return plain(hLlJob); }
int32_t LlPrintOptionsDialogTitleW(int32_t hLlJob, intptr_t hWnd, const uint16_t *pszTitle,
	const uint16_t *pszText) { return plain(hLlJob); }
int32_t LlPrintSelectOffsetEx(int32_t hLlJob, intptr_t hWnd) { return plain(hLlJob); }
int32_t LlPrinterSetupW(int32_t hLlJob, intptr_t hWnd, int32_t nObjType,
	const uint16_t *pszObjName) { return plain(hLlJob); }
int32_t LlSetPrinterToDefaultW(int32_t hLlJob, int32_t nObjType,
	const uint16_t *pszObjName) { return plain(hLlJob); }
int32_t LlSetPrinterDefaultsDirW(int32_t hLlJob, const uint16_t *pszDir) { return plain(hLlJob); }
int32_t LlSetPrinterInPrinterFile(int32_t hLlJob, int32_t nObjType, const uint16_t *pszObjName,
	int32_t nPrinter, const uint16_t *pszPrinter, int32_t pDevMode) { return plain(hLlJob); }
int32_t LlPrintCopyPrinterConfigurationW(int32_t hLlJob, const uint16_t *lpszFilename,
	int32_t nFunction) { return plain(hLlJob); }

/* ---- preview and viewer ---- */

int32_t LlPreviewSetTempPathW(int32_t hLlJob, const uint16_t *pszPath) { return plain(hLlJob); }
int32_t LlPreviewDeleteFilesW(int32_t hLlJob, const uint16_t *pszObjName,
	const uint16_t *pszPath) { return plain(hLlJob); }
int32_t LlPreviewDisplayW(int32_t hLlJob, const uint16_t *pszObjName, const uint16_t *pszPath,
	intptr_t Wnd) { return plain(hLlJob); }
int32_t LlPreviewDisplayExW(int32_t hLlJob, const uint16_t *pszObjName, const uint16_t *pszPath,
	intptr_t Wnd, int32_t nOptions, int32_t pOptions) { return plain(hLlJob); }
int32_t LlAssociatePreviewControl(int32_t hLlJob, intptr_t hWndControl,
	int32_t nFlags) { return plain(hLlJob); }
int32_t LlViewerProhibitAction(int32_t hLlJob, int32_t nMenuID) { return plain(hLlJob); }

/* ---- designer and dialogs ---- */

int32_t LlDefineLayoutW(int32_t hLlJob, intptr_t hWnd, const uint16_t *pszTitle, int32_t nObjType,
	const uint16_t *pszObjName) { return plain(hLlJob); }
int32_t LlDlgEditLineW(int32_t hLlJob, intptr_t hWnd, const uint16_t *lpBuf,
	int32_t nBufSize) { return plain(hLlJob); }
int32_t LlDlgEditLineExW(int32_t hLlJob, intptr_t hWnd, uint16_t *pszBuffer, int32_t nBufSize,
	int32_t nParaTypes, const uint16_t *pszTitle, int32_t bTable,
	int32_t pvReserved) { return plain(hLlJob); }
int32_t LlSelectFileDlgTitleExW(int32_t hLlJob, intptr_t hWnd, const uint16_t *pszTitle,
	int32_t nObjType, uint16_t *pszObjName, int32_t nBufSize,
	int32_t pReserved) { return plain(hLlJob); }
int32_t LlDesignerProhibitAction(int32_t hLlJob, int32_t nMenuID) { return plain(hLlJob); }
int32_t LlDesignerProhibitFunctionW(int32_t hLlJob,
	const uint16_t *pszFunction) { return plain(hLlJob); }
int32_t LlDesignerProhibitEditingObjectW(int32_t hLlJob,
	const uint16_t *pszObject) { return plain(hLlJob); }
int32_t LlDesignerInvokeAction(int32_t hLlJob, int32_t menuId) { return plain(hLlJob); }
int32_t LlDesignerRefreshWorkspace(int32_t hLlJob) { return plain(hLlJob); }
int32_t LlDesignerFileOpenW(int32_t hLlJob, const uint16_t *pszFilename,
	int32_t nFlags) { return plain(hLlJob); }
int32_t LlDesignerFileSaveW(int32_t hLlJob, int32_t nFlags) { return plain(hLlJob); }
int32_t LlDesignerAddActionW(int32_t hLlJob, int32_t nID, int32_t nFlags,
	const uint16_t *pszMenuText, const uint16_t *pszMenuHierarchy,
	const uint16_t *pszTooltipText, int32_t nIcon, int32_t lpPtr) { return plain(hLlJob); }
int32_t LlAddCtlSupportW(intptr_t hWnd, int32_t nFlags, const uint16_t *pszInifile) { return 0; }
int32_t LlSetFileExtensionsW(int32_t hLlJob, int32_t nObjType, const uint16_t *pszObjectExt,
	const uint16_t *pszPrinterExt, const uint16_t *pszSketchExt) { return plain(hLlJob); }
int32_t LlCreateSketchW(int32_t hLlJob, int32_t nObjType,
	const uint16_t *lpszObjName) { return plain(hLlJob); }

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
	return j ? ll_strout(pszBuffer, nBufSize, it ? it->str : NULL) : LL_ERR_BAD_JOBHANDLE;
}

/* ---- project parameters: defaults, and values set for the print job ---- */

int32_t LlSetDefaultProjectParameterW(int32_t hLlJob, const uint16_t *sParameter,
	const uint16_t *sValue, int32_t nFlags)
{
	ll_job *j = ll_job_get(hLlJob);
	ll_item *it = j ? ll_name(&j->projparams, sParameter, 0, 1) : NULL;
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	if (it)
		it->num = nFlags;
	return ll_setstr(it, sValue);
}

int32_t LlGetDefaultProjectParameterW(int32_t hLlJob, const uint16_t *sParameter,
	uint16_t *pszBuffer, int32_t nBufSize, int32_t *pnFlags)
{
	ll_job *j = ll_job_get(hLlJob);
	ll_item *it = j ? ll_name(&j->projparams, sParameter, 0, 0) : NULL;
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	if (it && pnFlags)
		*pnFlags = it->num;
	return ll_strout(pszBuffer, nBufSize, it ? it->str : NULL);
}

int32_t LlPrintSetProjectParameterW(int32_t hLlJob, const uint16_t *sParameter,
	const uint16_t *sValue, int32_t nFlags)
{
	ll_job *j = ll_job_get(hLlJob);
	ll_item *it = j ? ll_name(&j->prnprojparams, sParameter, 0, 1) : NULL;
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	if (it)
		it->num = nFlags;
	return ll_setstr(it, sValue);
}

/* the value set for printing, else the default; pnFlags is a pointer passed as an int */
int32_t LlPrintGetProjectParameterW(int32_t hLlJob, const uint16_t *sParameter, int32_t bEvaluated,
	uint16_t *pszBuffer, int32_t nBufSize, int32_t pnFlags)
{
	ll_job *j = ll_job_get(hLlJob);
	ll_item *it = j ? ll_name(&j->prnprojparams, sParameter, 0, 0) : NULL;
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	if (!it)
		it = ll_name(&j->projparams, sParameter, 0, 0);
	return ll_strout(pszBuffer, nBufSize, it ? it->str : NULL);
}

/* ---- export and extension parameters (LlXSetParameter), keyed by type, extension and key ---- */

static uint16_t *xparam_name(int32_t type, const uint16_t *ext, const uint16_t *key)
{
	char num[16];
	int n = snprintf(num, sizeof num, "%d", (int)type);
	size_t le = ll_u16len(ext), lk = ll_u16len(key);
	uint16_t *s = malloc((n + le + lk + 3) * sizeof *s), *p = s;
	if (!s)
		return NULL;
	for (int i = 0; i < n; i++)
		*p++ = (uint16_t)num[i];
	*p++ = 1;
	for (size_t i = 0; i < le; i++)
		*p++ = ext[i];
	*p++ = 1;
	for (size_t i = 0; i < lk; i++)
		*p++ = key[i];
	*p = 0;
	return s;
}

int32_t LlXSetParameterW(int32_t hLlJob, int32_t nExtensionType, const uint16_t *pszExtensionName,
	const uint16_t *pszKey, const uint16_t *pszValue)
{
	ll_job *j = ll_job_get(hLlJob);
	uint16_t *name;
	int r;
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	if (!(name = xparam_name(nExtensionType, pszExtensionName, pszKey)))
		return LL_ERR_NO_MEMORY;
	r = ll_setstr(ll_name(&j->xparams, name, 0, 1), pszValue);
	free(name);
	return r;
}

int32_t LlXGetParameterW(int32_t hLlJob, int32_t nExtensionType, const uint16_t *pszExtensionName,
	const uint16_t *pszKey, uint16_t *pszBuffer, int32_t nBufSize)
{
	ll_job *j = ll_job_get(hLlJob);
	uint16_t *name;
	ll_item *it;
	if (!j)
		return LL_ERR_BAD_JOBHANDLE;
	if (!(name = xparam_name(nExtensionType, pszExtensionName, pszKey)))
		return LL_ERR_NO_MEMORY;
	it = ll_name(&j->xparams, name, 0, 0);
	free(name);
	return ll_strout(pszBuffer, nBufSize, it ? it->str : NULL);
}

/* ---- expressions: none is parsed (handle 0), so no expression handle is valid ---- */

int32_t LlExprParseW(int32_t hLlJob, const uint16_t *lpExprText,
	int32_t bIncludeFields) { return 0; }
int32_t LlExprType(int32_t hLlJob, int32_t lpExpr) { return LL_ERR_BAD_EXPRESSION; }
void LlExprErrorW(int32_t hLlJob, uint16_t *pszBuf, int32_t nBufSize) { ll_strout(pszBuf, nBufSize,
	NULL); }
void LlExprFree(int32_t hLlJob, int32_t lpExpr) { }

int32_t LlExprEvaluateW(int32_t hLlJob, int32_t lpExpr, uint16_t *pszBuf, int32_t nBufSize)
{
	ll_strout(pszBuf, nBufSize, NULL);
	return LL_ERR_BAD_EXPRESSION;
}

int32_t LlExprEvaluateVar(int32_t hLlJob, int32_t lpExpr, void *pVar,
	int32_t Reserved) { return LL_ERR_BAD_EXPRESSION; }

/* ---- RTF: no object is made (handle 0); an object reads as empty ---- */

int32_t LlRTFCreateObject(int32_t hLlJob) { return 0; }
int32_t LlRTFDeleteObject(int32_t hLlJob, int32_t hRTF) { return plain(hLlJob); }
int32_t LlRTFSetTextW(int32_t hLlJob, int32_t hRTF, const uint16_t *sText) { return plain(hLlJob); }
int32_t LlRTFGetTextLength(int32_t hLlJob, int32_t hRTF, int32_t nFlags) { return plain(hLlJob); }
int32_t LlRTFGetTextW(int32_t hLlJob, int32_t hRTF, int32_t nFlags, uint16_t *pszBuffer,
	int32_t nBufSize) { return plain_str(hLlJob, pszBuffer, nBufSize); }
int32_t LlRTFEditObject(int32_t hLlJob, int32_t hRTF, intptr_t hWnd, intptr_t hDC,
	int32_t nProjectType, int32_t bModal) { return plain(hLlJob); }
int32_t LlRTFCopyToClipboard(int32_t hLlJob, int32_t hRTF) { return plain(hLlJob); }
int32_t LlRTFDisplay(int32_t hLlJob, int32_t hRTF, intptr_t hDC, int32_t pRC, int32_t bRestart,
	intptr_t pnState) { return plain(hLlJob); }
int32_t LlRTFEditorProhibitAction(int32_t hLlJob, int32_t hRTF,
	int32_t nControlID) { return plain(hLlJob); }

/* ---- storage (culs14): opening gives an empty storage (handle 0) ---- */

int32_t LlStgsysStorageOpenW(const uint16_t *lpszFilename, const uint16_t *pszTempPath,
	int32_t bReadOnly, int32_t bOneJobTranslation) { return 0; }
void LlStgsysStorageClose(int32_t hStg) { }
int32_t LlStgsysStorageCreateW(const uint16_t *lpszFilename, const uint16_t *pszTempPath,
	intptr_t hRefDC, int32_t prcArea, int32_t bPhysicalPage) { return 0; }
int32_t LlStgsysGetAPIVersion(int32_t hStg) { return 0; }
int32_t LlStgsysGetFileVersion(int32_t hStg) { return 0; }
int32_t LlStgsysGetFilenameW(int32_t hStg, int32_t nJob, int32_t nFile, uint16_t *pszBuffer,
	int32_t nBufSize) { return ll_strout(pszBuffer, nBufSize, NULL); }
int32_t LlStgsysGetJobCount(int32_t hStg) { return 0; }
int32_t LlStgsysSetJob(int32_t hStg, int32_t nJob) { return 0; }
int32_t LlStgsysGetPageCount(int32_t hStg) { return 0; }
int32_t LlStgsysGetJobOptionValue(int32_t hStg, int32_t nOption) { return 0; }
int32_t LlStgsysGetPageOptionValue(int32_t hStg, int32_t nPageIndex, int32_t nOption) { return 0; }
int32_t LlStgsysGetPageOptionStringW(int32_t hStg, int32_t nPageIndex, int32_t nOption,
	uint16_t *pszBuffer, int32_t nBufSize) { return ll_strout(pszBuffer, nBufSize, NULL); }
int32_t LlStgsysSetPageOptionStringW(int32_t hStg, int32_t nPageIndex, int32_t nOption,
	const uint16_t *pszBuffer) { return 0; }
int32_t LlStgsysAppend(int32_t hStg, int32_t hStgToAppend) { return 0; }
int32_t LlStgsysDeleteJob(int32_t hStg, int32_t nJobIndex) { return 0; }
int32_t LlStgsysDeletePage(int32_t hStg, int32_t nPageIndex) { return 0; }
int32_t LlStgsysGetPageMetafile(int32_t hStg, int32_t nPageIndex) { return 0; }
int32_t LlStgsysGetPageMetafile16(int32_t hStg, int32_t nPageIndex) { return 0; }
int32_t LlStgsysDestroyMetafile(int32_t hMF) { return 0; }
int32_t LlStgsysDrawPage(int32_t hStg, intptr_t hDC, int32_t hPrnDC, int32_t bAskPrinter,
	int32_t pRC, int32_t nPageIndex, int32_t bFit, int32_t pReserved) { return 0; }
int32_t LlStgsysGetLastError(int32_t hStg) { return 0; }
int32_t LlStgsysDeleteFiles(int32_t hStg) { return 0; }
int32_t LlStgsysPrintW(int32_t hStg, const uint16_t *pszPrinterName1,
	const uint16_t *pszPrinterName2, int32_t nStartPageIndex, int32_t nEndPageIndex,
	int32_t nCopies, int32_t nFlags, const uint16_t *pszMessage,
	intptr_t hWndParent) { return 0; }
int32_t LlStgsysStoragePrintW(const uint16_t *lpszFilename, const uint16_t *pszTempPath,
	const uint16_t *pszPrinterName1, const uint16_t *pszPrinterName2, int32_t nStartPageIndex,
	int32_t nEndPageIndex, int32_t nCopies, int32_t nFlags, const uint16_t *pszMessage,
	intptr_t hWndParent) { return 0; }
int32_t LlStgsysConvertW(int32_t hStg, const uint16_t *pszDestFilename,
	const uint16_t *pszFormat) { return 0; }

/* base64 of the bytes; they are not compressed, whatever bWithCompression says */
int32_t LlConvertBLOBToStringW(const void *pBytes, int32_t nBytes, uint16_t *pszBuffer,
	int32_t nBufSize, int32_t bWithCompression)
{
	static const char digits[] =
		"ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
	const unsigned char *b = pBytes;
	size_t n = nBytes > 0 && b ? (size_t)nBytes : 0, len = (n + 2) / 3 * 4;
	char *s, *p;
	int r;
	if (!pszBuffer || nBufSize <= 0)
		return (int32_t)len + 1;
	if (!(s = p = malloc(len + 1)))
		return LL_ERR_NO_MEMORY;
	for (size_t i = 0; i < n; i += 3) {
		uint32_t v = (uint32_t)b[i] << 16 | (i + 1 < n ? b[i + 1] << 8 : 0)
			   | (i + 2 < n ? b[i + 2] : 0);
		*p++ = digits[v >> 18];
		*p++ = digits[v >> 12 & 63];
		*p++ = i + 1 < n ? digits[v >> 6 & 63] : '=';
		*p++ = i + 2 < n ? digits[v & 63] : '=';
	}
	*p = 0;
	r = ll_strout8(pszBuffer, nBufSize, s);
	free(s);
	return r;
}

/* ---- mail (culs14): no mail job is made (handle 0) ---- */

int32_t LsMailConfigurationDialogW(intptr_t hWnd, const uint16_t *pszSubkey, int32_t nFlags,
	int32_t nLanguage) { return 0; }
int32_t LsMailJobOpen(int32_t nLanguage) { return 0; }
int32_t LsMailJobClose(int32_t hMailJob) { return 0; }
int32_t LsMailSetOptionStringW(int32_t hMailJob, const uint16_t *pszOption,
	const uint16_t *pszValue) { return 0; }
int32_t LsMailSendFile(int32_t hMailJob, intptr_t hWnd) { return 0; }

/* ---- data binding: tables are not printed, so there is no current table ---- */

int32_t LlDbAddTableW(int32_t hLlJob, const uint16_t *pszTableID,
	const uint16_t *pszDisplayName) { return plain(hLlJob); }
int32_t LlDbAddTableRelationW(int32_t hLlJob, const uint16_t *pszTableID,
	const uint16_t *pszParentTableID, const uint16_t *pszRelationID,
	const uint16_t *pszRelationDisplayName) { return plain(hLlJob); }
int32_t LlDbAddTableSortOrderW(int32_t hLlJob, const uint16_t *pszTableID,
	const uint16_t *pszSortOrderID,
	const uint16_t *pszSortOrderDisplayName) { return plain(hLlJob); }
int32_t LlDbSetMasterTableW(int32_t hLlJob, const uint16_t *pszTableID) { return plain(hLlJob); }
int32_t LlPrintDbGetCurrentTableW(int32_t hLlJob, uint16_t *pszTableID, int32_t nTableIDLength,
	int32_t bCompletePath) { return plain_str(hLlJob, pszTableID, nTableIDLength); }
int32_t LlPrintDbGetCurrentTableRelationW(int32_t hLlJob, uint16_t *pszRelationID,
	int32_t nRelationIDLength) { return plain_str(hLlJob, pszRelationID, nRelationIDLength); }
int32_t LlPrintDbGetCurrentTableSortOrderW(int32_t hLlJob, uint16_t *pszSortOrderID,
	int32_t nSortOrderIDLength) { return plain_str(hLlJob, pszSortOrderID,
	nSortOrderIDLength); }
int32_t LlPrintDbGetRootTableCount(int32_t hLlJob) { return plain(hLlJob); }
