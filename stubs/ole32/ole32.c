/*
 * Stand-in for the native media reader COM component, which can't be had on Linux. Not the real
 * reader and no decoder: a plain object that keeps what the calls give it and gives it back, so
 * that MReaderDSClass can run under Mono. Mono creates COM classes through CoCreateInstance from
 * "ole32.dll", which it looks up as libole32.so; this library exports that one function.
 *
 * Vtables follow the interop's interfaces: IUnknown's 3 slots, IDispatch's 4, then the members in
 * declaration order. Strings are BSTRs as Mono makes them on Linux: a uint32 byte length, then
 * UTF-16 characters and a 0, in a block from malloc, the BSTR pointing past the length.
 */
#include <stddef.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef uint16_t *BSTR;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;

#define S_OK 0
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define E_INVALIDARG ((HRESULT)0x80070057)
#define CLASS_E_CLASSNOTAVAILABLE ((HRESULT)0x80040111)

static const GUID CLSID_MReaderDS = { 0x59088843, 0xCCFF, 0x4EE5, { 0x84, 0x40, 0x82, 0xD9, 0x03, 0x49, 0x27, 0x49 } };
static const GUID IID_IUnknown = { 0x00000000, 0x0000, 0x0000, { 0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46 } };
static const GUID IID_IMReaderDS = { 0x9FC5ADDB, 0xD141, 0x47BE, { 0xBE, 0x8F, 0x8B, 0xA7, 0x11, 0x94, 0x63, 0x19 } };
static const GUID IID_IMProps = { 0xF9C23DCF, 0xBC9B, 0x4EE3, { 0xBB, 0x6D, 0xE6, 0x41, 0x13, 0xBA, 0x49, 0x67 } };
static const GUID IID_MFrame = { 0x4BAE807D, 0x5049, 0x4AE5, { 0xBF, 0x78, 0xCE, 0x08, 0x44, 0xE9, 0x9C, 0x36 } };

/* Mirrors of the interop structs: 2144 and 24 bytes, as Marshal.SizeOf gives them. */
typedef struct { float arrays[8][32]; int32_t nValidChannels, nValidTracks, nTracksSplitBit; } M_AUDIO_LOUDNESS;
typedef struct {
    int32_t eVideoFormat, fccType, nWidth, nHeight, nRowBytes, eInterlace;
    int16_t nAspectX, nAspectY;
    double dblRate;
    int32_t eScaleType, e3DFormat;
} M_VID_PROPS;
typedef struct { int32_t nChannels, nSamplesPerSec, nBitsPerSample, nTrackSplitBits; } M_AUD_PROPS;
typedef struct { int32_t eFlags; M_AUDIO_LOUDNESS audOriginal, audOutput; } M_ANC_DATA;
typedef struct { M_VID_PROPS vidProps; M_AUD_PROPS audProps; M_ANC_DATA ancData; int32_t bLocked; } M_AV_PROPS;
typedef struct { int32_t nHours, nMinutes, nSeconds, nFrames, eTCFlags, nExtraCounter; } M_TIMECODE;

static uint32_t bstr_bytes(BSTR s) { return s ? ((uint32_t *)s)[-1] : 0; }

static BSTR bstr_copy(BSTR s)
{
    if (!s)
        return NULL;
    uint32_t bytes = bstr_bytes(s);
    uint32_t *block = malloc(sizeof(uint32_t) + bytes + sizeof(uint16_t));
    block[0] = bytes;
    memcpy(block + 1, s, bytes + sizeof(uint16_t));
    return (BSTR)(block + 1);
}

static void bstr_free(BSTR s) { if (s) free((uint32_t *)s - 1); }

static int bstr_equal(BSTR a, BSTR b) { return bstr_bytes(a) == bstr_bytes(b) && memcmp(a, b, bstr_bytes(a)) == 0; }

static void bstr_set(BSTR *field, BSTR value) { bstr_free(*field); *field = bstr_copy(value); }

/* A minimal object for frames and graphs: it answers IUnknown, and MFrame where it is a frame. */
typedef struct Plain { const void *vtbl; int refs; int isFrame; } Plain;

static HRESULT plain_QueryInterface(Plain *self, const GUID *iid, void **out)
{
    if (!memcmp(iid, &IID_IUnknown, sizeof(GUID)) || (self->isFrame && !memcmp(iid, &IID_MFrame, sizeof(GUID)))) {
        self->refs++;
        *out = self;
        return S_OK;
    }
    *out = NULL;
    return E_NOINTERFACE;
}
static uint32_t plain_AddRef(Plain *self) { return ++self->refs; }
static uint32_t plain_Release(Plain *self)
{
    int refs = --self->refs;
    if (refs == 0)
        free(self);
    return refs;
}
static const void *plain_vtbl[] = { plain_QueryInterface, plain_AddRef, plain_Release };

static Plain *plain_new(int isFrame)
{
    Plain *plain = malloc(sizeof(Plain));
    plain->vtbl = plain_vtbl;
    plain->refs = 1;
    plain->isFrame = isFrame;
    return plain;
}

/* The reader: one object, two interfaces. readerVtbl serves IUnknown and IMReaderDS. */
typedef struct Reader {
    const void *readerVtbl;
    const void *propsVtbl;
    int refs;
    BSTR name, extensions;
    double pos, rate, pauseTime;
    int paused;
    M_TIMECODE timecode;
    int propCount;
    BSTR *propNames, *propValues;
} Reader;

#define FROM_PROPS(p) ((Reader *)((char *)(p) - offsetof(Reader, propsVtbl)))

static HRESULT reader_QueryInterface(Reader *self, const GUID *iid, void **out)
{
    if (!memcmp(iid, &IID_IUnknown, sizeof(GUID)) || !memcmp(iid, &IID_IMReaderDS, sizeof(GUID)))
        *out = &self->readerVtbl;
    else if (!memcmp(iid, &IID_IMProps, sizeof(GUID)))
        *out = &self->propsVtbl;
    else {
        *out = NULL;
        return E_NOINTERFACE;
    }
    self->refs++;
    return S_OK;
}
static uint32_t reader_AddRef(Reader *self) { return ++self->refs; }
static uint32_t reader_Release(Reader *self)
{
    int refs = --self->refs;
    if (refs == 0) {
        bstr_free(self->name);
        bstr_free(self->extensions);
        for (int i = 0; i < self->propCount; i++) {
            bstr_free(self->propNames[i]);
            bstr_free(self->propValues[i]);
        }
        free(self->propNames);
        free(self->propValues);
        free(self);
    }
    return refs;
}
static HRESULT dispatch_not_implemented(void) { return E_NOTIMPL; }

static HRESULT ReaderRegisterExtensions(Reader *self, int32_t bRegister, BSTR list)
{
    bstr_set(&self->extensions, bRegister ? list : NULL);
    return S_OK;
}
static HRESULT ReaderRegisteredExtensionsGet(Reader *self, BSTR *list) { *list = bstr_copy(self->extensions); return S_OK; }
static HRESULT ReaderCreateGraph(Reader *self, BSTR fileName, BSTR props, void **graph)
{
    bstr_set(&self->name, fileName);
    *graph = plain_new(0);
    return S_OK;
}
static HRESULT ReaderNameSet(Reader *self, BSTR file, BSTR props) { bstr_set(&self->name, file); return S_OK; }
static HRESULT ReaderNameGet(Reader *self, BSTR *file) { *file = bstr_copy(self->name); return S_OK; }
static HRESULT ReaderInfoGet(Reader *self, M_AV_PROPS *props, double *duration)
{
    memset(props, 0, sizeof(M_AV_PROPS));
    *duration = 0;
    return S_OK;
}
static HRESULT ReaderFrameGet(Reader *self, double pos, void **frame, BSTR props) { *frame = plain_new(1); return S_OK; }
static HRESULT ReaderFrameGetByIdx(Reader *self, int32_t index, void **frame, BSTR props) { *frame = plain_new(1); return S_OK; }
static HRESULT ReaderFrameGetByTC(Reader *self, M_TIMECODE *tc, void **frame, BSTR props) { *frame = plain_new(1); return S_OK; }
static HRESULT ReaderControlPosSet(Reader *self, double pos) { self->pos = pos; return S_OK; }
static HRESULT ReaderControlPosGet(Reader *self, double *pos) { *pos = self->pos; return S_OK; }
static HRESULT ReaderControlPosSetTC(Reader *self, M_TIMECODE *tc) { self->timecode = *tc; return S_OK; }
static HRESULT ReaderControlPosGetTC(Reader *self, M_TIMECODE *tc) { *tc = self->timecode; return S_OK; }
static HRESULT ReaderControlRateSet(Reader *self, double rate) { self->rate = rate; return S_OK; }
static HRESULT ReaderControlRateGet(Reader *self, double *rate) { *rate = self->rate; return S_OK; }
static HRESULT ReaderControlActivePauseSet(Reader *self, int32_t pause, double pauseTime)
{
    self->paused = pause;
    self->pauseTime = pauseTime;
    return S_OK;
}
static HRESULT ReaderControlActivePauseGet(Reader *self, int32_t *paused, double *pauseTimeRest)
{
    *paused = self->paused;
    *pauseTimeRest = self->pauseTime;
    return S_OK;
}
static HRESULT ReaderAudioLevelGet(Reader *self, int32_t channel, double *rms) { *rms = 0; return S_OK; }
static HRESULT ReaderClose(Reader *self) { bstr_set(&self->name, NULL); return S_OK; }

static const void *reader_vtbl[] = {
    reader_QueryInterface, reader_AddRef, reader_Release,
    dispatch_not_implemented, dispatch_not_implemented, dispatch_not_implemented, dispatch_not_implemented,
    ReaderRegisterExtensions, ReaderRegisteredExtensionsGet, ReaderCreateGraph, ReaderNameSet, ReaderNameGet,
    ReaderInfoGet, ReaderFrameGet, ReaderFrameGetByIdx, ReaderFrameGetByTC, ReaderControlPosSet,
    ReaderControlPosGet, ReaderControlPosSetTC, ReaderControlPosGetTC, ReaderControlRateSet, ReaderControlRateGet,
    ReaderControlActivePauseSet, ReaderControlActivePauseGet, ReaderAudioLevelGet, ReaderClose,
};

/* The property store: a flat list of name and value pairs; node names are not kept apart. */
static int prop_find(Reader *self, BSTR name)
{
    for (int i = 0; i < self->propCount; i++)
        if (bstr_equal(self->propNames[i], name))
            return i;
    return -1;
}
static HRESULT props_QueryInterface(void *props, const GUID *iid, void **out) { return reader_QueryInterface(FROM_PROPS(props), iid, out); }
static uint32_t props_AddRef(void *props) { return reader_AddRef(FROM_PROPS(props)); }
static uint32_t props_Release(void *props) { return reader_Release(FROM_PROPS(props)); }
static HRESULT PropsSet(void *props, BSTR name, BSTR value)
{
    Reader *self = FROM_PROPS(props);
    int i = prop_find(self, name);
    if (i < 0) {
        i = self->propCount++;
        self->propNames = realloc(self->propNames, self->propCount * sizeof(BSTR));
        self->propValues = realloc(self->propValues, self->propCount * sizeof(BSTR));
        self->propNames[i] = bstr_copy(name);
        self->propValues[i] = NULL;
    }
    bstr_set(&self->propValues[i], value);
    return S_OK;
}
static HRESULT PropsGet(void *props, BSTR name, BSTR *value)
{
    Reader *self = FROM_PROPS(props);
    int i = prop_find(self, name);
    *value = i < 0 ? NULL : bstr_copy(self->propValues[i]);
    return i < 0 ? E_INVALIDARG : S_OK;
}
static HRESULT PropsGetCount(void *props, BSTR node, int32_t *count) { *count = FROM_PROPS(props)->propCount; return S_OK; }
static HRESULT PropsGetByIndex(void *props, BSTR node, int32_t index, BSTR *name, BSTR *value, int32_t *isNode)
{
    Reader *self = FROM_PROPS(props);
    int found = index >= 0 && index < self->propCount;
    *name = found ? bstr_copy(self->propNames[index]) : NULL;
    *value = found ? bstr_copy(self->propValues[index]) : NULL;
    *isNode = 0;
    return found ? S_OK : E_INVALIDARG;
}
static HRESULT PropsRemove(void *props, BSTR name)
{
    Reader *self = FROM_PROPS(props);
    int i = prop_find(self, name);
    if (i >= 0) {
        bstr_free(self->propNames[i]);
        bstr_free(self->propValues[i]);
        self->propCount--;
        memmove(self->propNames + i, self->propNames + i + 1, (self->propCount - i) * sizeof(BSTR));
        memmove(self->propValues + i, self->propValues + i + 1, (self->propCount - i) * sizeof(BSTR));
    }
    return S_OK;
}

static const void *props_vtbl[] = {
    props_QueryInterface, props_AddRef, props_Release,
    dispatch_not_implemented, dispatch_not_implemented, dispatch_not_implemented, dispatch_not_implemented,
    PropsSet, PropsGet, PropsGetCount, PropsGetByIndex, PropsRemove,
};

HRESULT CoCreateInstance(const GUID *clsid, void *outer, uint32_t context, const GUID *iid, void **out)
{
    *out = NULL;
    if (memcmp(clsid, &CLSID_MReaderDS, sizeof(GUID)))
        return CLASS_E_CLASSNOTAVAILABLE;
    Reader *reader = calloc(1, sizeof(Reader));
    reader->readerVtbl = reader_vtbl;
    reader->propsVtbl = props_vtbl;
    HRESULT hr = reader_QueryInterface(reader, iid, out);
    if (hr != S_OK)
        free(reader);
    return hr;
}
