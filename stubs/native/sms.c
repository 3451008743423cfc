/* Stand-in for sms.dll: SmsGetPhoneNumber gives the number held by the SIM, WM_SIM_NUMBER, as an
   Int32 address type followed by the UTF-16 number; it fails, as with an empty SIM, when unset. */
#include <stdlib.h>
#include <string.h>
#include "report.h"

intptr_t SmsGetPhoneNumber(uint8_t *address)
{
    const char *number = getenv("WM_SIM_NUMBER");
    uint16_t *text = (uint16_t *)(address + 4);
    size_t i;
    if (!number || !*number)
        return (intptr_t)0x80004005;
    *(int32_t *)address = number[0] == '+' ? 1 : 0;
    for (i = 0; number[i] && i < 255; i++)
        text[i] = (uint8_t)number[i];
    text[i] = 0;
    return 0;
}
