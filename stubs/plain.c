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

/* ---- printers ---- */

int32_t LlPrintOptionsDialogW(int32_t hLlJob, intptr_t hWnd,
	const uint16_t *pszText) { return plain(hLlJob); }
int32_t LlPrintOptionsDialogTitleW(int32_t hLlJob, intptr_t hWnd, const uint16_t *pszTitle,
	const uint16_t *pszText) { return plain(hLlJob); }
int32_t LlPrintSelectOffsetEx(int32_t hLlJob, intptr_t hWnd) { return plain(hLlJob); }
int32_t LlPrinterSetupW(int32_t hLlJob, intptr_t hWnd, int32_t nObjType,
	const uint16_t *pszObjName) { return plain(hLlJob); }

/* ---- dialogs (the designer and its calls are in designer.c) ---- */

int32_t LlDlgEditLineExW(int32_t hLlJob, intptr_t hWnd, uint16_t *pszBuffer, int32_t nBufSize,
	int32_t nParaTypes, const uint16_t *pszTitle, int32_t bTable,
	int32_t pvReserved) { return plain(hLlJob); }
int32_t LlSelectFileDlgTitleExW(int32_t hLlJob, intptr_t hWnd, const uint16_t *pszTitle,
	int32_t nObjType, uint16_t *pszObjName, int32_t nBufSize,
	int32_t pReserved) { return plain(hLlJob); }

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

/* ---- BLOBs ---- */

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
