/*
 * Stand-in for the Windows COM runtime's class registry (ole32.dll), which this machine lacks.
 * It holds only the two calls that creating the control needs: CoRegisterClassObject and
 * CoCreateInstance. Mono loads it as libole32.so.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef struct { uint32_t Data1; uint16_t Data2, Data3; uint8_t Data4[8]; } GUID;

typedef struct IUnknown IUnknown;
struct IUnknown { struct {
	HRESULT (*QueryInterface)(IUnknown *self, const GUID *riid, void **ppv);
	uint32_t (*AddRef)(IUnknown *self);
	uint32_t (*Release)(IUnknown *self);
	/* IClassFactory goes on with this slot. */
	HRESULT (*CreateInstance)(IUnknown *self, IUnknown *pUnkOuter, const GUID *riid, void **ppv);
} *vtbl; };

#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)

static const GUID IID_IClassFactory = {0x00000001, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};

/* The registered class factories, newest first. */
typedef struct Registration { GUID clsid; IUnknown *factory; uint32_t cookie; struct Registration *next; } Registration;
static Registration *registrations;

HRESULT CoRegisterClassObject(const GUID *rclsid, IUnknown *pUnk, uint32_t dwClsContext, uint32_t flags, uint32_t *lpdwRegister)
{
	IUnknown *factory;
	HRESULT hr = pUnk->vtbl->QueryInterface(pUnk, &IID_IClassFactory, (void **)&factory);
	if (hr < 0)
		return hr;
	Registration *registration = malloc(sizeof *registration);
	registration->clsid = *rclsid;
	registration->factory = factory;
	registration->cookie = registrations ? registrations->cookie + 1 : 1;
	registration->next = registrations;
	registrations = registration;
	*lpdwRegister = registration->cookie;
	return 0;
}

HRESULT CoCreateInstance(const GUID *rclsid, IUnknown *pUnkOuter, uint32_t dwClsContext, const GUID *riid, void **ppv)
{
	for (Registration *registration = registrations; registration; registration = registration->next)
		if (memcmp(&registration->clsid, rclsid, sizeof(GUID)) == 0)
			return registration->factory->vtbl->CreateInstance(registration->factory, pUnkOuter, riid, ppv);
	*ppv = NULL;
	return REGDB_E_CLASSNOTREG;
}
