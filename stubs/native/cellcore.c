/* Stand-in for cellcore.dll, the SIM access of the phone: the service provider record holds the
   carrier name WM_SIM_PROVIDER (after the display-condition byte, as on a SIM); every call fails
   when it is unset. */
#include <stdlib.h>
#include <string.h>
#include "report.h"

typedef struct { intptr_t cbSize, dwParams, dwRecordType, dwItemCount, dwSize; } SIMRECORDINFO;

static const char *provider(void)
{
    const char *name = getenv("WM_SIM_PROVIDER");
    return name && *name ? name : NULL;
}

intptr_t SimInitialize(intptr_t flags, void *callback, intptr_t param, intptr_t *sim)
{
    if (!provider())
        return (intptr_t)0x80004005;
    *sim = 1;
    return 0;
}

intptr_t SimGetRecordInfo(intptr_t sim, intptr_t address, SIMRECORDINFO *info)
{
    if (!provider())
        return (intptr_t)0x80004005;
    info->dwRecordType = 1;
    info->dwItemCount = 1;
    info->dwSize = (intptr_t)strlen(provider()) + 1;
    return 0;
}

intptr_t SimReadRecord(intptr_t sim, intptr_t address, intptr_t type, intptr_t index, uint8_t *data, intptr_t size, intptr_t *read)
{
    const char *name = provider();
    intptr_t n;
    if (!name)
        return (intptr_t)0x80004005;
    n = (intptr_t)strlen(name) + 1;
    if (n > size)
        n = size;
    data[0] = 0;
    memcpy(data + 1, name, n - 1);
    *read = n;
    return 0;
}

intptr_t SimDeinitialize(intptr_t sim)
{
    return 0;
}
