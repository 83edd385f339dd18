/* Stand-in for the List & Label 14 engine (cull14/culs14/cmll14), not the engine itself.
 * What the designer (designer.c) and the designer objects (llx.c) share. */
#ifndef LLX_H
#define LLX_H

#include "ll14stub.h"

/* a designer object of the job's LlOption.LLXInterface, cloned, given the parameters (hex text
 * of the stream's bytes; NULL or "": none); NULL when there is no object of that name. The
 * clone is an ILLXObject to release with ll_llx_release. */
LL_HIDDEN void *ll_llx_clone(ll_job *j, const uint16_t *name, const uint16_t *params);
/* the clone's parameters as hex text (malloc'd; NULL when it gave none or out of memory) */
LL_HIDDEN uint16_t *ll_llx_params(void *clone);
LL_HIDDEN void ll_llx_release(void *clone);
/* the type name of an object of type "LLX:<name>", else NULL */
LL_HIDDEN const uint16_t *ll_llx_name(const uint16_t *type);

/* the DOM entry points (project.c) that the designer works with */
int32_t LlProjectOpenW(int32_t hLlJob, int32_t nObjType, const uint16_t *pszProjectName,
	int32_t nFlags);
int32_t LlProjectSaveW(int32_t hLlJob, const uint16_t *pszProjectName);
int32_t LlProjectClose(int32_t hLlJob);
int32_t LlDomGetProject(int32_t hLlJob, int32_t *hDomObj);
int32_t LlDomGetPropertyW(int32_t hDomObj, const uint16_t *pszName, uint16_t *pszBuffer,
	int32_t nBufSize);
int32_t LlDomSetPropertyW(int32_t hDomObj, const uint16_t *pszName, const uint16_t *pszValue);
int32_t LlDomGetObjectW(int32_t hDomObj, const uint16_t *pszName, int32_t *hDomSubObj);
int32_t LlDomGetSubobjectCount(int32_t hDomObj, int32_t *nCount);
int32_t LlDomGetSubobject(int32_t hDomObj, int32_t nPosition, int32_t *hDomSubObj);

#endif
