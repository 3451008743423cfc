/* Shared by the native stand-ins for the phone's libraries: each call is reported as one line on
   standard error; UTF-16 strings from the program are printed as UTF-8. */
#include <stdint.h>
#include <stdio.h>

static void print_utf16(const uint16_t *s)
{
    for (; s && *s; s++) {
        uint16_t c = *s;
        if (c < 0x80) fputc(c, stderr);
        else if (c < 0x800) { fputc(0xC0 | (c >> 6), stderr); fputc(0x80 | (c & 0x3F), stderr); }
        else { fputc(0xE0 | (c >> 12), stderr); fputc(0x80 | ((c >> 6) & 0x3F), stderr); fputc(0x80 | (c & 0x3F), stderr); }
    }
}
