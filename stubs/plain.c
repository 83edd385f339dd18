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
