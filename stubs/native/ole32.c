/* Stand-in for the Windows directory object picker (objsel.h) and the ole32 functions that
   ADObjPicker calls, off Windows. Mono loads it as libole32.so for CoCreateInstance. The picker
   shows no dialog: it picks this machine, as a computer object, when the scopes it was
   initialized with let the user pick computers. Strings in its structures are UTF-16. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef int32_t HRESULT;
typedef struct { uint32_t a; uint16_t b, c; uint8_t d[8]; } GUID;
typedef uint16_t WCHAR;

#define S_OK ((HRESULT)0)
#define S_FALSE ((HRESULT)1)
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define E_POINTER ((HRESULT)0x80004003)
#define E_UNEXPECTED ((HRESULT)0x8000FFFF)
#define E_INVALIDARG ((HRESULT)0x80070057)
#define E_OUTOFMEMORY ((HRESULT)0x8007000E)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)
#define DV_E_FORMATETC ((HRESULT)0x80040064)
#define DV_E_TYMED ((HRESULT)0x80040069)
#define OLE_E_ADVISENOTSUPPORTED ((HRESULT)0x80040003)
#define TYMED_HGLOBAL 1
#define DSOP_FILTER_COMPUTERS 0x00000800
#define DSOP_DOWNLEVEL_FILTER_COMPUTERS 0x80000008

static const GUID CLSID_DsObjectPicker = {0x17D6CCD8, 0x3B7B, 0x11D2, {0xB9, 0xE0, 0x00, 0xC0, 0x4F, 0xD8, 0xDB, 0xF7}};
static const GUID IID_IDsObjectPicker = {0x0C87E64E, 0x3B7A, 0x11D2, {0xB9, 0xE0, 0x00, 0xC0, 0x4F, 0xD8, 0xDB, 0xF7}};
static const GUID IID_IDataObject = {0x0000010E, 0x0000, 0x0000, {0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46}};
static const GUID IID_IUnknown = {0x00000000, 0x0000, 0x0000, {0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46}};

typedef struct { uint32_t flBothModes, flMixedModeOnly, flNativeModeOnly; } DSOP_UPLEVEL_FILTER_FLAGS;
typedef struct { DSOP_UPLEVEL_FILTER_FLAGS Uplevel; uint32_t flDownlevel; } DSOP_FILTER_FLAGS;
typedef struct {
    uint32_t cbSize, flType, flScope;
    DSOP_FILTER_FLAGS FilterFlags;
    const WCHAR *pwzDcName, *pwzADsPath;
    HRESULT hr;
} DSOP_SCOPE_INIT_INFO;
typedef struct {
    uint32_t cbSize;
    const WCHAR *pwzTargetComputer;
    uint32_t cDsScopeInfos;
    DSOP_SCOPE_INIT_INFO *aDsScopeInfos;
    uint32_t flOptions, cAttributesToFetch;
    const WCHAR **apwzAttributeNames;
} DSOP_INIT_INFO;
typedef struct {
    WCHAR *pwzName, *pwzADsPath, *pwzClass, *pwzUPN;
    void *pvarFetchedAttributes;
    uint32_t flScopeType;
} DS_SELECTION;
typedef struct {
    uint32_t cItems, cFetchedAttributes;
    DS_SELECTION aDsSelection[1];
} DS_SELECTION_LIST;
typedef struct { uint16_t cfFormat; void *ptd; uint32_t dwAspect; int32_t lindex; uint32_t tymed; } FORMATETC;
typedef struct { uint32_t tymed; void *hGlobal; void *pUnkForRelease; } STGMEDIUM;

/* A COM object: its vtable, then its reference count and what it holds. */
typedef struct Object {
    void **vtbl;
    int refs;
    const GUID *iid;
    int initialized;
    uint32_t scopeType; /* the scope type that offers computers, 0 when none does */
} Object;

static HRESULT QueryInterface(Object *self, const GUID *riid, void **ppv)
{
    if (ppv == NULL)
        return E_POINTER;
    if (memcmp(riid, &IID_IUnknown, sizeof(GUID)) != 0 && memcmp(riid, self->iid, sizeof(GUID)) != 0) {
        *ppv = NULL;
        return E_NOINTERFACE;
    }
    self->refs++;
    *ppv = self;
    return S_OK;
}

static uint32_t AddRef(Object *self)
{
    return (uint32_t)++self->refs;
}

static uint32_t Release(Object *self)
{
    int refs = --self->refs;
    if (refs == 0)
        free(self);
    return (uint32_t)refs;
}

static Object *new_object(void **vtbl, const GUID *iid)
{
    Object *o = calloc(1, sizeof(Object));
    if (o != NULL) {
        o->vtbl = vtbl;
        o->refs = 1;
        o->iid = iid;
    }
    return o;
}

static size_t wide_copy(WCHAR *to, const char *from)
{
    size_t n = strlen(from);
    for (size_t i = 0; i <= n; i++)
        to[i] = (WCHAR)(unsigned char)from[i];
    return n + 1;
}

/* IDataObject */

/* Hands back, in fixed memory, a DS_SELECTION_LIST holding this machine. */
static HRESULT GetData(Object *self, const FORMATETC *format, STGMEDIUM *medium)
{
    if (format == NULL || medium == NULL)
        return E_INVALIDARG;
    if (!(format->tymed & TYMED_HGLOBAL))
        return DV_E_TYMED;
    if (format->cfFormat == 0)
        return DV_E_FORMATETC;
    char host[256] = "", path[600] = "LDAP://CN=";
    gethostname(host, sizeof host - 1);
    char *domain = strchr(host, '.');
    if (domain != NULL)
        *domain++ = '\0';
    strcat(path, host);
    strcat(path, ",CN=Computers");
    for (char *label = domain ? strtok(domain, ".") : NULL; label != NULL; label = strtok(NULL, ".")) {
        strcat(path, ",DC=");
        strcat(path, label);
    }
    DS_SELECTION_LIST *list = calloc(1, sizeof(DS_SELECTION_LIST) + (strlen(host) + strlen(path) + 16) * sizeof(WCHAR));
    if (list == NULL)
        return E_OUTOFMEMORY;
    WCHAR *strings = (WCHAR *)(list + 1);
    DS_SELECTION *item = &list->aDsSelection[0];
    list->cItems = 1;
    item->pwzName = strings;
    strings += wide_copy(strings, host);
    item->pwzADsPath = strings;
    strings += wide_copy(strings, path);
    item->pwzClass = strings;
    wide_copy(strings, "computer");
    item->flScopeType = self->scopeType;
    medium->tymed = TYMED_HGLOBAL;
    medium->hGlobal = list;
    medium->pUnkForRelease = NULL;
    return S_OK;
}

static HRESULT GetDataHere(Object *self, const FORMATETC *format, STGMEDIUM *medium)
{
    (void)self; (void)format; (void)medium;
    return E_NOTIMPL;
}

static HRESULT QueryGetData(Object *self, const FORMATETC *format)
{
    (void)self;
    return format != NULL && (format->tymed & TYMED_HGLOBAL) ? S_OK : DV_E_TYMED;
}

static HRESULT GetCanonicalFormatEtc(Object *self, const FORMATETC *in, FORMATETC *out)
{
    (void)self; (void)in; (void)out;
    return E_NOTIMPL;
}

static HRESULT SetData(Object *self, const FORMATETC *format, STGMEDIUM *medium, int release)
{
    (void)self; (void)format; (void)medium; (void)release;
    return E_NOTIMPL;
}

static HRESULT EnumFormatEtc(Object *self, uint32_t direction, void **enumerator)
{
    (void)self; (void)direction; (void)enumerator;
    return E_NOTIMPL;
}

static HRESULT DAdvise(Object *self, const FORMATETC *format, uint32_t advf, void *sink, uint32_t *connection)
{
    (void)self; (void)format; (void)advf; (void)sink; (void)connection;
    return OLE_E_ADVISENOTSUPPORTED;
}

static HRESULT DUnadvise(Object *self, uint32_t connection)
{
    (void)self; (void)connection;
    return OLE_E_ADVISENOTSUPPORTED;
}

static HRESULT EnumDAdvise(Object *self, void **enumerator)
{
    (void)self; (void)enumerator;
    return OLE_E_ADVISENOTSUPPORTED;
}

static void *data_object_vtbl[] = {
    (void *)QueryInterface, (void *)AddRef, (void *)Release, (void *)GetData, (void *)GetDataHere,
    (void *)QueryGetData, (void *)GetCanonicalFormatEtc, (void *)SetData, (void *)EnumFormatEtc,
    (void *)DAdvise, (void *)DUnadvise, (void *)EnumDAdvise
};

/* IDsObjectPicker */

static HRESULT Initialize(Object *self, DSOP_INIT_INFO *info)
{
    if (info == NULL || info->cbSize != sizeof(DSOP_INIT_INFO) || info->cDsScopeInfos == 0 || info->aDsScopeInfos == NULL)
        return E_INVALIDARG;
    self->scopeType = 0;
    for (uint32_t i = 0; i < info->cDsScopeInfos; i++) {
        DSOP_SCOPE_INIT_INFO *scope = &info->aDsScopeInfos[i];
        if (scope->cbSize != sizeof(DSOP_SCOPE_INIT_INFO) || scope->flType == 0)
            return E_INVALIDARG;
        DSOP_FILTER_FLAGS *f = &scope->FilterFlags;
        if (((f->Uplevel.flBothModes | f->Uplevel.flMixedModeOnly | f->Uplevel.flNativeModeOnly) & DSOP_FILTER_COMPUTERS) ||
            (f->flDownlevel & DSOP_DOWNLEVEL_FILTER_COMPUTERS) == DSOP_DOWNLEVEL_FILTER_COMPUTERS) {
            if (self->scopeType == 0)
                self->scopeType = scope->flType & -scope->flType;
        }
        scope->hr = S_OK;
    }
    self->initialized = 1;
    return S_OK;
}

/* Picks this machine at once; S_FALSE, as a cancelled dialog, when no scope offers computers. */
static HRESULT InvokeDialog(Object *self, void *hwndParent, Object **selections)
{
    (void)hwndParent;
    if (selections == NULL)
        return E_POINTER;
    *selections = NULL;
    if (!self->initialized)
        return E_UNEXPECTED;
    if (self->scopeType == 0)
        return S_FALSE;
    Object *data = new_object(data_object_vtbl, &IID_IDataObject);
    if (data == NULL)
        return E_OUTOFMEMORY;
    data->scopeType = self->scopeType;
    *selections = data;
    return S_OK;
}

static void *picker_vtbl[] = {
    (void *)QueryInterface, (void *)AddRef, (void *)Release, (void *)Initialize, (void *)InvokeDialog
};

/* ole32 */

HRESULT CoCreateInstance(const GUID *rclsid, void *outer, uint32_t context, const GUID *riid, void **ppv)
{
    (void)outer; (void)context;
    if (ppv == NULL)
        return E_POINTER;
    *ppv = NULL;
    if (memcmp(rclsid, &CLSID_DsObjectPicker, sizeof(GUID)) != 0)
        return REGDB_E_CLASSNOTREG;
    Object *picker = new_object(picker_vtbl, &IID_IDsObjectPicker);
    if (picker == NULL)
        return E_OUTOFMEMORY;
    HRESULT hr = QueryInterface(picker, riid, ppv);
    Release(picker);
    return hr;
}

void ReleaseStgMedium(STGMEDIUM *medium)
{
    if (medium != NULL && medium->tymed == TYMED_HGLOBAL && medium->pUnkForRelease == NULL)
        free(medium->hGlobal);
    if (medium != NULL)
        medium->hGlobal = NULL;
}
